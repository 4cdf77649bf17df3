/*
 * Serves the account closure and transfer screen by calling AccountClosingTransferDAL and shaping
 * what it returns. Each public method builds a new DAL bound to the current user and passes it a
 * callback that reads one or more result sets from the data reader in a fixed order through the
 * private Fill helpers. The results are packed into a ListContainer or a list and serialized with
 * BLLCompressor into a ServiceResponse. The details lookup makes a second DAL call for the ledger
 * balance only when the first call asks for it, and merges both results into one
 * AccClsTransferOneToOneSC. Saving and the freeze check return the DAL's strings as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Transactions;
using Model.Masters.Client;

namespace BLL.Masters
{
  public sealed class AccountClosingTransferBLL
  {
    /// <summary>
    /// User context captured at construction and handed to every AccountClosingTransferDAL this
    /// class creates, so all DAL calls from one instance run under the same user.
    /// </summary>
    private UserSC CurrUserObj { get; set; }

    public AccountClosingTransferBLL(UserSC vCurrUserObj)
    {
      CurrUserObj = vCurrUserObj;
    }

    /// <summary>
    /// Reads four result sets in this order: closure types, closure balance options, transfer
    /// codes, and reason codes. Each reader.NextResult() must sit between two fills, because each
    /// Fill reads whatever result set the reader is on. If the order in the DAL changes, the combo
    /// boxes are filled from the wrong columns.
    /// </summary>
    public ServiceResponse GetAccountClosingDefaultDetails(string vFormOption)
    {
      ServiceResponse DataContractReturnValue = null;
      ListContainer mContainer;

      ComboBoxSource mClosureType = null;
      ComboBoxSource mClosureBalance = null;
      ComboBoxSource mTransferCodes = null;
      List<AcTransferReasonSC> mAcTransferReasonSCList = null;

      mContainer = new ListContainer();

      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      dlayr.GetAccountClosingDefaultDetails(vFormOption, (reader) =>
      {
        mClosureType = BLLHelper.FillComboBoxSource(reader, "CCLOSUREDESC", "CCLOSURETYPE", false);
        reader.NextResult();
        mClosureBalance = BLLHelper.FillComboBoxSource(reader, "CCLOSUREDESC", "CCLOSUREBALANCE", false);
        reader.NextResult();
        mTransferCodes = BLLHelper.FillComboBoxSource(reader, "CDESCRIPTION", "NTRANSFERCODE", false);
        reader.NextResult();
        mAcTransferReasonSCList = FillAcTransferReasonSC(reader);
      });

      // Indexing is switched on and every entry is added under a key, so callers can fetch
      // "ClosureType" and the others by name rather than by position. An empty result set adds
      // null under its key.
      mContainer.AllowIndexing = true;
      mContainer.Add("ClosureType", mClosureType);
      mContainer.Add("ClosureBalance", mClosureBalance);
      mContainer.Add("TransferCodes", mTransferCodes);
      mContainer.Add("ReasonCodes", mAcTransferReasonSCList);

      DataContractReturnValue = BLLCompressor.Serialize(ref mContainer);
      return DataContractReturnValue;
    }

    /// <summary>
    /// Takes the result sets in this order: account header, ledger and last-activity dates,
    /// holdings, any existing closure setup, and the ISIN details (only when UACT is "U"). The DAL
    /// fills isLedgerBalance through the ref argument, and that value decides whether a second call
    /// fetches the ledger balance. The response holds three positional entries: the merged details
    /// object, the holdings list and the ISIN list. Any of them can be null.
    /// </summary>
    public ServiceResponse GetAccountClosingTransferDetails(AcClsTranfOnetoOneParam vAcClsTranfOnetoOneParam)
    {
      ServiceResponse DataContractReturnValue = null;
      ListContainer mContainer;

      AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
      List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
      List<AcClsISINDetails> mAcClsISINDetails = null;

      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      mContainer = new ListContainer();
      mAccClsTransferOneToOneSC = new AccClsTransferOneToOneSC();

      string isLedgerBalance = string.Empty;
      dlayr.GetAccountClosingTransferDetails(vAcClsTranfOnetoOneParam, ref isLedgerBalance, (reader) =>
      {
        // Can return null when the header result set is empty. The later merges check for null, so
        // the method still runs to the end.
        mAccClsTransferOneToOneSC = FillAccClsTransferOneToOneSC(reader);
        reader.NextResult();
        mAccClsTransferOneToOneSC = FillAccountClosureOtherDetails(reader, mAccClsTransferOneToOneSC);

        reader.NextResult();
        mInstructionBOHoldingSC = FillHoldingQty(reader);

        reader.NextResult();
        // A non-null result means a closure is already set up for this BOID. The checks below
        // compare that with the action in UACT.
        AccClsTransferOneToOneSC accClosureOtherDetails = FillOtherClosureDetails(reader);

        // The two cases clash with the requested action: "U" (edit) with no existing closure, and
        // "I" (insert) when one already exists. Each case passes a message to
        // DALException.SendMessage. Other UACT values skip both checks.
        if (accClosureOtherDetails == null)
        {
          if (vAcClsTranfOnetoOneParam.UACT == "U")
            DALException.SendMessage("No Data Found, BOID is Not Setup for Closure");
        }
        else
        {
          if (vAcClsTranfOnetoOneParam.UACT == "I")
            DALException.SendMessage("'Bo Closure is Already Setup, Click on Edit to Setup a Closure'");

          // Copies the stored closure fields onto the header object so a single object goes back
          // to the screen. CMARKETTYPE is assigned from CTRANSFERTYPE as the line is written.
          if (accClosureOtherDetails != null && mAccClsTransferOneToOneSC != null)
          {
            mAccClsTransferOneToOneSC.NINITIATEDBYDP = accClosureOtherDetails.NINITIATEDBYDP;
            mAccClsTransferOneToOneSC.NCLOSUREREASONCODE = accClosureOtherDetails.NCLOSUREREASONCODE;
            mAccClsTransferOneToOneSC.CREQUESTEDCLOSUREDATE = accClosureOtherDetails.CREQUESTEDCLOSUREDATE;
            mAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE = accClosureOtherDetails.CCLOSUREAPPROVALDATE;
            mAccClsTransferOneToOneSC.CCLOSURETYPE = accClosureOtherDetails.CCLOSURETYPE;
            mAccClsTransferOneToOneSC.CCLOSUREBALANCE = accClosureOtherDetails.CCLOSUREBALANCE;
            mAccClsTransferOneToOneSC.CREMARKS = accClosureOtherDetails.CREMARKS;
            mAccClsTransferOneToOneSC.CTRANSFERTYPE = accClosureOtherDetails.CTRANSFERTYPE;
            mAccClsTransferOneToOneSC.CMARKETTYPE = accClosureOtherDetails.CTRANSFERTYPE;
            mAccClsTransferOneToOneSC.NSERIALNO = accClosureOtherDetails.NSERIALNO;
            mAccClsTransferOneToOneSC.CMAKER = accClosureOtherDetails.CMAKER;
            mAccClsTransferOneToOneSC.CMACHINEIP = accClosureOtherDetails.CMACHINEIP;
            mAccClsTransferOneToOneSC.CREFNO = accClosureOtherDetails.CREFNO;
            mAccClsTransferOneToOneSC.CCLOSUREDESC = accClosureOtherDetails.CCLOSUREDESC;
            mAccClsTransferOneToOneSC.CCLOSUREDESC1 = accClosureOtherDetails.CCLOSUREDESC1;
            mAccClsTransferOneToOneSC.CCLOSUREDESC2 = accClosureOtherDetails.CCLOSUREDESC2;
            mAccClsTransferOneToOneSC.DDATEOFRECEIPT = accClosureOtherDetails.DDATEOFRECEIPT;
          }
        }

        // The ISIN details result set is read only for "U". For any other action the reader is not
        // advanced to it, and mAcClsISINDetails stays null.
        if (vAcClsTranfOnetoOneParam.UACT == "U")
        {
          reader.NextResult();
          mAcClsISINDetails = FillISINDEtails(reader);
        }
        reader.NextResult();
      });

      string mLedgerBalance = string.Empty;
      // Compares without case, so the DAL flag "Y" or "y" turns on the ledger lookup. Null, empty
      // or any other value skips it, and NLEDGERBALANCE keeps its earlier value.
      if (!string.IsNullOrEmpty(isLedgerBalance) && isLedgerBalance.ToLower().Equals("y"))
      {
        mLedgerBalance = dlayr.GetLedgerBalance(vAcClsTranfOnetoOneParam.NFIRMNUMBER, vAcClsTranfOnetoOneParam.CCLIENTBOID, vAcClsTranfOnetoOneParam.CFINANCIALYEAR, (reader) =>
        {
          // Writes NLEDGERBALANCE onto the same details object built in the first callback, so
          // this must run after that callback has filled mAccClsTransferOneToOneSC.
          mAccClsTransferOneToOneSC = FillLedgerBalance(mAccClsTransferOneToOneSC, reader);
        });
      }
      // Positional entries, with no keys as in the defaults method. The client has to read them in
      // this exact order: details, holdings, ISIN details.
      mContainer.AddCollection(new object[] { mAccClsTransferOneToOneSC });
      mContainer.Add(mInstructionBOHoldingSC);
      mContainer.Add(mAcClsISINDetails);
      DataContractReturnValue = BLLCompressor.Serialize(ref mContainer);
      return DataContractReturnValue;
    }

    /// <summary>
    /// If CFILENAME holds text, it is replaced with the value UploadFileBLL.GenerateCSVFile returns
    /// before the DAL saves the record. The caller's object is therefore changed in place. A null,
    /// empty or whitespace name is passed on as it is.
    /// </summary>
    public string SaveAcClosingTrnsfOneToOne(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, string vUACT)
    {
      string mSucessStatus = string.Empty;

      if (!string.IsNullOrWhiteSpace(vAccClsTransferOneToOneSC.CFILENAME))
        vAccClsTransferOneToOneSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vAccClsTransferOneToOneSC.CFILENAME);

      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      mSucessStatus = dlayr.SaveAcClosingTrnsfOneToOne(vAccClsTransferOneToOneSC, vUACT);

      return mSucessStatus;
    }

    /// <summary>
    /// Looks up the name and status of the target BO account. The statuses "I", "C" and "X" each
    /// send their own message through DALException.SendMessage, and any other status adds no
    /// message. If no row is found, nothing is checked and the container holds a single null entry.
    /// </summary>
    public ServiceResponse GettransfertoBoName(int vFirmnumber, string vClientBOID)
    {
      ServiceResponse DataContractReturnValue = null;
      ListContainer mContainer;

      AcTranferToBOName mAcTranferToBOName = null;

      mContainer = new ListContainer();
      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      dlayr.GettransfertoBoName(vFirmnumber, vClientBOID, (reader) =>
      {
        mAcTranferToBOName = FillTransferToBOName(reader);
      });
      if (mAcTranferToBOName != null)
      {
        if (mAcTranferToBOName.CCLIENTSTATUS == "I")
          DALException.SendMessage("Client is InActive");

        if (mAcTranferToBOName.CCLIENTSTATUS == "C")
          DALException.SendMessage("Client is Closed");

        if (mAcTranferToBOName.CCLIENTSTATUS == "X")
          DALException.SendMessage("Client is To be Closed");
      }
      mContainer.Add(mAcTranferToBOName);
      DataContractReturnValue = BLLCompressor.Serialize(ref mContainer);
      return DataContractReturnValue;
    }

    /// <summary>
    /// Unlike the other lookups, this serializes the list directly with no ListContainer. The
    /// response is null-valued when the DAL returns no rows.
    /// </summary>
    public ServiceResponse GetBoDetails(int vFirmNumber, string vBoid, string vOption)
    {
      ServiceResponse DataContractReturnValue = null;

      List<ClientDetailsSC> mClientDetailList = null;

      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      dlayr.GetBoDetails(vFirmNumber, vBoid, vOption, (vReader) =>
      {
        mClientDetailList = FillBoDetails(vReader);
      });
      DataContractReturnValue = BLLCompressor.Serialize(ref mClientDetailList);
      return DataContractReturnValue;
    }

    /// <summary>
    /// The DAL's list replaces the empty list created here, so the caller gets exactly what the DAL
    /// returns. The current-year string and UACT are passed through unchanged.
    /// </summary>
    public List<string> GetBOFreezeLederBal(int vFirmNumber, string vClientBoid, string vCurrentYear, string vUACT)
    {
      List<string> mReturnMessages = new List<string>();
      AccountClosingTransferDAL dlayr = new AccountClosingTransferDAL(CurrUserObj);
      mReturnMessages = dlayr.GetBOFreezeLederBal(vFirmNumber, vClientBoid, vCurrentYear, vUACT);
      return mReturnMessages;
    }
    #region Fillers

    /// <summary>
    /// Returns null rather than an empty list when the result set has no rows. Callers and the
    /// container therefore see null for no ISIN details.
    /// </summary>
    private List<AcClsISINDetails> FillISINDEtails(System.Data.Common.DbDataReader vReader)
    {
      List<AcClsISINDetails> DataContractReturnValue;

      if (!vReader.HasRows)
        return null;

      DataContractReturnValue = null;

      // Column names are read once before the rows are enumerated and handed to every Try* read,
      // because some of these columns appear in the result set only sometimes.
      string[] mCloumns = ReaderHelper.GetColumnNames(vReader);

      // ToList reads every row now, while the reader is still on this result set. A lazy Select
      // would be enumerated only after NextResult had moved the reader on. NCONSIDERATIONAMT comes
      // from the lower-case column "nconamt".
      DataContractReturnValue = vReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new AcClsISINDetails()
      {
        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
        NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
        CCOUNTERCDSLBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID", mCloumns),
        DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
        DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
        NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
        NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
        CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
        CMARKETTYPE = ReaderHelper.GetString(dr, "CMARKETTYPE"),
        NINSTMODE = ReaderHelper.GetInt32(dr, "NINSTMODE"),
        CINSTMODEDESC = ReaderHelper.GetString(dr, "CINSTMODEDESC"),
        NTRANSFERCODE = ReaderHelper.TryGetInt32(dr, "NTRANSFERCODE", mCloumns),
        CDESCRIPTION = ReaderHelper.TryGetString(dr, "CDESCRIPTION", mCloumns),
        NINSTRUCTION = ReaderHelper.TryGetInt32(dr, "NINSTRUCTION", mCloumns),
        NINSTRUCTIONTYPE = ReaderHelper.TryGetInt32(dr, "NINSTRUCTIONTYPE", mCloumns),
        NSUBTRANSACTION = ReaderHelper.TryGetInt32(dr, "NSUBTRANSACTION", mCloumns),
        DINSTRUCTIONDATETIME = ReaderHelper.TryGetDateTime(dr, "DINSTRUCTIONDATETIME", mCloumns),
        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
        CSETTLEMENTTYPE = ReaderHelper.TryGetString(dr, "CSETTLEMENTTYPE", mCloumns),
        CCOUNTERDPID = ReaderHelper.TryGetString(dr, "CCOUNTERDPID", mCloumns),
        CCOUNTERBOID = ReaderHelper.TryGetString(dr, "CCOUNTERBOID", mCloumns),
        CCDSLBONAME = ReaderHelper.TryGetString(dr, "CCDSLBONAME", mCloumns),
        NCONSIDERATIONAMT = ReaderHelper.TryGetDouble(dr, "nconamt", mCloumns)
      }).ToList();

      return DataContractReturnValue;
    }

    /// <summary>
    /// Reads the stored closure setup as a single row. The result is null when there are no rows,
    /// which the caller treats as "no closure set up yet". Date columns with the D prefix are read
    /// as nullable dates into the C-prefixed properties, so a missing approval date stays null
    /// rather than failing.
    /// </summary>
    private AccClsTransferOneToOneSC FillOtherClosureDetails(System.Data.Common.DbDataReader vDbDataReader)
    {
      AccClsTransferOneToOneSC DataContractReturnValue = null;

      if (!vDbDataReader.HasRows)
        return null;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AccClsTransferOneToOneSC()
      {
        NINITIATEDBYDP = ReaderHelper.GetInt32(dr, "NINITIATEDBYDP"),
        NCLOSUREREASONCODE = ReaderHelper.GetInt32(dr, "NCLOSUREREASONCODE"),
        CREQUESTEDCLOSUREDATE = ReaderHelper.GetNullableDateTime(dr, "DREQUESTEDCLOSUREDATE"),
        CCLOSUREAPPROVALDATE =  ReaderHelper.GetNullableDateTime(dr, "DCLOSUREAPPROVALDATE"),
        CCLOSURETYPE = ReaderHelper.GetString(dr, "CCLOSURETYPE"),
        CCLOSUREBALANCE = ReaderHelper.GetString(dr, "CCLOSUREBALANCE"),
        CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
        CTRANSFERTYPE = ReaderHelper.GetString(dr, "CTRANSFERTYPE"),
        NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
        CMACHINEIP = ReaderHelper.GetString(dr, "CMACHINEIP"),
        CREFNO = ReaderHelper.GetString(dr, "CREFNO"),
        CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC"),
        DDATEOFRECEIPT = ReaderHelper.GetNullableDateTime(dr, "ddateofreceipt")
      });

      return DataContractReturnValue;
    }

    /// <summary>
    /// Maps each holding row. The display properties CISINSTATUS and NISINSUSPENDED take the
    /// description columns, while CISINFLAG and NISINSUSPENDEDCODE keep the raw codes. For example,
    /// the CISINSTATUS column ends up in CISINFLAG and CISINSTATUSDESC ends up in CISINSTATUS.
    /// </summary>
    private List<InstructionBOHoldingSC> FillHoldingQty(System.Data.Common.DbDataReader vDbDataReader)
    {
      if (!vDbDataReader.HasRows)
        return null;

      List<InstructionBOHoldingSC> DataContractReturnValue = null;

      // ToList materializes the rows before the caller calls NextResult. An empty result set
      // returns null, not an empty list.
      DataContractReturnValue = (vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new InstructionBOHoldingSC()
      {
        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
        NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
        NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
        NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
        CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
        NISINSUSPENDED = ReaderHelper.GetString(dr, "NISINSUSPENDEDDESC"),
        CISINFLAG = ReaderHelper.GetString(dr, "CISINSTATUS"),
        NISINSUSPENDEDCODE = ReaderHelper.GetInt32(dr, "NISINSUSPENDED"),
        NHOLDINGTYPE = ReaderHelper.GetInt32(dr, "NHOLDINGTYPE"),
        CHOLDINGTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CHOLDINGTYPEDESCRIPTION")
      })).ToList();

      return DataContractReturnValue;
    }

    /// <summary>
    /// Merges a single row of CDSL ledger balance, last bill date, last transaction date and
    /// CTRFFROMPOOL into the object passed in, and returns that same object. With no rows, or when
    /// the object passed in is null, the input comes back unchanged. The balance column
    /// NLEDGERBALANCE goes into NCDSLLEDGERBAL, which is a different property from the
    /// NLEDGERBALANCE that FillLedgerBalance sets.
    /// </summary>
    private AccClsTransferOneToOneSC FillAccountClosureOtherDetails(System.Data.Common.DbDataReader vDbDataReader, AccClsTransferOneToOneSC vAccClsTransferOneToOneSC)
    {
      AccClsTransferOneToOneSC DataContractReturnValue = null;

      if (!vDbDataReader.HasRows)
        return vAccClsTransferOneToOneSC;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AccClsTransferOneToOneSC()
      {
        NCDSLLEDGERBAL = ReaderHelper.GetNullableDouble(dr, "NLEDGERBALANCE"),
        DLASTBILLDATE = ReaderHelper.GetNullableDateTime(dr, "DLASTBILLDATE"),
        DLASTTRANDATE = ReaderHelper.GetNullableDateTime(dr, "DLASTTRANDATE"),
        CTRFFROMPOOL = ReaderHelper.GetString(dr, "CTRFFROMPOOL")
      });

      if (DataContractReturnValue != null && vAccClsTransferOneToOneSC != null)
      {
        vAccClsTransferOneToOneSC.NCDSLLEDGERBAL = DataContractReturnValue.NCDSLLEDGERBAL;
        vAccClsTransferOneToOneSC.DLASTBILLDATE = DataContractReturnValue.DLASTBILLDATE;
        vAccClsTransferOneToOneSC.DLASTTRANDATE = DataContractReturnValue.DLASTTRANDATE;
        vAccClsTransferOneToOneSC.CTRFFROMPOOL = DataContractReturnValue.CTRFFROMPOOL;
      }

      return vAccClsTransferOneToOneSC;
    }

    private AccClsTransferOneToOneSC FillClosureDetails(System.Data.Common.DbDataReader vDbDataReader, AccClsTransferOneToOneSC vAccClsTransferOneToOneSC)
    {
      AccClsTransferOneToOneSC DataContractReturnValue = null;

      if (!vDbDataReader.HasRows)
        return vAccClsTransferOneToOneSC;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AccClsTransferOneToOneSC()
      {
      });

      if (DataContractReturnValue != null)
      {
        vAccClsTransferOneToOneSC.NCDSLLEDGERBAL = DataContractReturnValue.NCDSLLEDGERBAL;
        vAccClsTransferOneToOneSC.DLASTBILLDATE = DataContractReturnValue.DLASTBILLDATE;
        vAccClsTransferOneToOneSC.DLASTTRANDATE = DataContractReturnValue.DLASTTRANDATE;
        vAccClsTransferOneToOneSC.CTRFFROMPOOL = DataContractReturnValue.CTRFFROMPOOL;
      }

      return vAccClsTransferOneToOneSC;
    }

    /// <summary>
    /// Builds the details object from the account header row. It holds two address blocks, the
    /// C-prefixed correspondence fields and the CP-prefixed ones, and CSTATUSDESCRIPTION is read
    /// from the CDPSTATUSDESCRIPTION column. Returns null when the result set is empty.
    /// </summary>
    private AccClsTransferOneToOneSC FillAccClsTransferOneToOneSC(System.Data.Common.DbDataReader vDbDataReader)
    {
      AccClsTransferOneToOneSC DataContractReturnValue = null;

      if (!vDbDataReader.HasRows)
        return null;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AccClsTransferOneToOneSC()
      {
        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
        CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
        CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
        CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
        CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
        CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
        CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
        CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
        CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
        CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
        CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
        CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
        CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),

        CPCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS1"),
        CPCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS2"),
        CPCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS3"),
        CPCLIENTCITY = ReaderHelper.GetString(dr, "CPCLIENTCITY"),
        CPCLIENTSTATE = ReaderHelper.GetString(dr, "CPCLIENTSTATE"),
        CPCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CPCLIENTCOUNTRY"),
        CPCLIENTPINCODE = ReaderHelper.GetString(dr, "CPCLIENTPINCODE"),
        CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
        CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
        CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
        CSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION")
      });

      return DataContractReturnValue;
    }

    /// <summary>
    /// Loads the closure reason list with each code's description and CSTATUS. An empty result set
    /// gives null, which is stored under "ReasonCodes".
    /// </summary>
    private List<AcTransferReasonSC> FillAcTransferReasonSC(System.Data.Common.DbDataReader vDbDataReader)
    {
      if (!vDbDataReader.HasRows)
        return null;

      List<AcTransferReasonSC> DataContractReturnValue = null;

      DataContractReturnValue = (vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new AcTransferReasonSC()
      {
        CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC"),
        NCLOSURECODE = ReaderHelper.GetInt32(dr, "NCLOSURECODE"),
        CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
      })).ToList();

      return DataContractReturnValue;
    }

    /// <summary>
    /// Reads the target account as a single row of name and status. The caller checks
    /// CCLIENTSTATUS, so the column has to be present even when the name alone is needed.
    /// </summary>
    private AcTranferToBOName FillTransferToBOName(System.Data.Common.DbDataReader vDbDataReader)
    {
      AcTranferToBOName DataContractReturnValue = null;

      if (!vDbDataReader.HasRows)
        return null;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AcTranferToBOName()
      {
        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
        CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS")
      });

      return DataContractReturnValue;
    }

    /// <summary>
    /// The column names here are in mixed case, unlike the other fillers. Both opening and closing
    /// dates are read with the non-nullable GetDateTime.
    /// </summary>
    private List<ClientDetailsSC> FillBoDetails(System.Data.Common.DbDataReader vDbDataReader)
    {
      if (!vDbDataReader.HasRows)
        return null;
      List<ClientDetailsSC> DataContractReturnValue = null;

      DataContractReturnValue = (vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new ClientDetailsSC()
      {
        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
        CCLIENTBOID = ReaderHelper.GetString(dr, "cClientBoId"),
        CCLIENTNAME = ReaderHelper.GetString(dr, "cClientName"),
        CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
        CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
        CGROUPCODE = ReaderHelper.GetString(dr, "cgroupcode"),
        CDPSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "cdpstatusdescription"),
        DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "daccountopeningdate"),
        DACCOUNTCLOSINGDATE = ReaderHelper.GetDateTime(dr, "daccountclosingdate"),
        CCLIENTSTATUS = ReaderHelper.GetString(dr, "cclientstatus")
      })).ToList();
      return DataContractReturnValue;
    }

    /// <summary>
    /// Sets only NLEDGERBALANCE, from the NLDBAL column, on the object passed in. All other fields
    /// are kept, so the ledger figure sits alongside the data from the first call. With no rows the
    /// object comes back untouched.
    /// </summary>
    private AccClsTransferOneToOneSC FillLedgerBalance(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, System.Data.Common.DbDataReader vDbDataReader)
    {
      AccClsTransferOneToOneSC DataContractReturnValue = null;
      if (!vDbDataReader.HasRows)
        return vAccClsTransferOneToOneSC;

      DataContractReturnValue = ReaderHelper.Single(vDbDataReader, (dr) => new AccClsTransferOneToOneSC()
      {
        NLEDGERBALANCE = ReaderHelper.GetNullableDouble(dr, "NLDBAL")
      });

      if (DataContractReturnValue != null && vAccClsTransferOneToOneSC != null)
      {
        vAccClsTransferOneToOneSC.NLEDGERBALANCE = DataContractReturnValue.NLEDGERBALANCE;
      }
      return vAccClsTransferOneToOneSC;
    }
    #endregion
  }
}
