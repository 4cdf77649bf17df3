/*
 * Builds the service responses for a client lookup: each public method gets rows through a
 * data-access object built with the current user, maps them into typed lists, puts them in a
 * ListContainer and serializes it with BLLCompressor. GetClientInfo assembles one client summary
 * from several named result tables and masks PAN, email and phone values unless the user's mask
 * flag turns masking off. It also adds fee-code and closure lists. GetClientInfoType uses an enum
 * value to choose which detail lists to build, and GetClientInfoDISZoom fills a drill-down list.
 * The static Fill helpers each map every row of one table by column name and return null, not an
 * empty list, when the table has no rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using DAL.Masters;
using static DAL.DALBase;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Runtime.Remoting;
using System.Web;
using System.Data.OleDb;
using BelmeRa.Model.Reports;
using DAL;
using BLL.Reports;
using BelmeRa.Model.MISReports;

namespace BLL.Masters
{
    /// <summary>
    /// The only state is the current user. Every method creates its own DAL objects, so calls share
    /// nothing apart from that user object.
    /// </summary>
    public sealed class ClientInfoBLL
    {
        /// <summary>
        /// Passed to every DAL constructed here. GetClientInfo also reads CISDISABLEMASK from it.
        /// In this code it is set only by the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Keeps the caller's user object as given, with no null check. GetClientInfo later
        /// dereferences it directly to read the mask flag.
        /// </summary>
        public ClientInfoBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Returns the client list the DAL yields for one firm number, as a serialized container
        /// holding a single collection.
        /// </summary>
        public ServiceResponse GetAllClientDet(int vFirmnumber)
        {
            ServiceResponse mServiceResponse = null;
            ClientInfoDAL mClientDetailsDAL = null;
            List<ClientDetailsSC> mClientSC = null;
            ListContainer mListContainer = null;
            // A new DAL per call, tied to the current user, so no connection or reader outlives
            // this method.
            mClientDetailsDAL = new ClientInfoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The DAL hands a reader to the lambda, and the lambda stores the mapped list in the
            // captured local. mClientSC is read only after GetAllClientDetails returns, so it
            // holds whatever the callback assigned by then, or null if the callback never ran.
            mClientDetailsDAL.GetAllClientDetails(vFirmnumber, vReader =>
            {
                mClientSC = BLLHelpList.FillClient(vReader);
            });
            // Unlike GetClientCode, there is no null check here, so the collection is added to the
            // container even when the callback left it null.
            mListContainer.AddCollection(mClientSC);
            // Serialize takes the container by ref, and its return value is the response sent back
            // to the caller.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Looks up client codes for a firm. The client id and option string go to the DAL
        /// unchanged; this method does not interpret vOption itself.
        /// </summary>
        public ServiceResponse GetClientCode(int vFirmnumber, string vClientid, string vOption)
        {
            ServiceResponse mServiceResponse = null;
            ClientInfoDAL mClientDetailsDAL = null;
            List<ClientDetailsSC> mClientSC = null;
            ListContainer mListContainer = null;
            mClientDetailsDAL = new ClientInfoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // Same callback pattern as GetAllClientDetails: the reader is mapped inside the lambda
            // and the list is captured in mClientSC.
            mClientDetailsDAL.GetClientCode(vFirmnumber, vClientid, vOption,
                vReader =>
                {
                    mClientSC = BLLHelpList.FillClient(vReader);
                });
            // When the callback left the list null, nothing is serialized and the method returns
            // null. A caller therefore gets either a serialized container or null, never an empty
            // container.
            if (mClientSC != null)
            {
                mListContainer.AddCollection(mClientSC);
                mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            }
            return mServiceResponse;
        }

        /// <summary>
        /// Gets a data set of named tables for one client and period, then maps it into a client
        /// summary, a fee-code list and a closure list. The string arguments, including the
        /// ledger-balance and face-value switches, go to the DAL exactly as passed.
        /// </summary>
        public ServiceResponse GetClientInfo(int vFirmnumber, string vClientboid, string vFinancialyear, string vStartdate,
            string vEnddate, string vShowLdLedgerBal, string vGetfacevalue, string vcUserId)
        {
            ServiceResponse mServiceResponse = null;
            ClientInfoDAL mClientInfoDAL = null;
            List<FeesMainCodeSC> mFeesMainCodeSC = null;
            List<TranClosureSC> mTranClosureSC = null;
            ClientInformationSC mClientInformationSC = null;
            // This empty DataSet is replaced by the one GetClientInfo returns two statements
            // later.
            DataSet mDataSet = new DataSet();
            ListContainer mListContainer = null;
            mClientInfoDAL = new ClientInfoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            string cerrmsg = string.Empty;
            // The DAL fills cerrmsg through the out parameter. The tables this method needs are
            // found later by name in the returned set.
            mDataSet = mClientInfoDAL.GetClientInfo(vFirmnumber, vClientboid, vFinancialyear, vStartdate,
                vEnddate, vShowLdLedgerBal, vGetfacevalue,vcUserId,out cerrmsg);
            // A data set with no tables at all skips every mapping step, and the method returns
            // null instead of a serialized container.
            if (mDataSet.Tables.Count > 0)
            {
                // DataSet.Tables[name] yields null for a name the set does not contain. Of the
                // tables passed here, only TblLdLedgerBal is null-checked inside
                // FillClientInformationSC. When TblClientDetail has a row, the dormancy, ledger,
                // bill-date, transaction-date, holding-date and transaction-start tables must each
                // hold a row, because their first row is read without a count check. The mask flag
                // comes straight from the current user.
                mClientInformationSC = FillClientInformationSC(mDataSet.Tables["TblClientDetail"],
                   mDataSet.Tables["TblDorment"], mDataSet.Tables["TBLCDSLLEDGER"], mDataSet.Tables["TblBillDate"],
                   mDataSet.Tables["TblTranDate"], mDataSet.Tables["TblHoldingDate"],
                    mDataSet.Tables["TblTranStDate"], mDataSet.Tables["BoSignature"],
                   mDataSet.Tables["TblLdLedgerBal"], CurrUserObj.CISDISABLEMASK);
                // FillFeesMainCodeSC returns null both for a missing TblClientFees and for an
                // empty one. FillTranClosureSC reads TblClosure's Rows directly, so that table has
                // to be present.
                mFeesMainCodeSC = FillFeesMainCodeSC(mDataSet.Tables["TblClientFees"]);
                mTranClosureSC = FillTranClosureSC(mDataSet.Tables["TblClosure"]);
                // A null summary here means TblClientDetail had no rows. The message goes through
                // DALException only after the fee and closure lists have been built.
                if (mClientInformationSC == null) DALException.SendMessage("No Data Found for this client ");
                // The three collections are added in this order: the summary, then the fee codes,
                // then the closures. Either list may be null when its table had no rows.
                mListContainer.AddCollection(mClientInformationSC, mFeesMainCodeSC, mTranClosureSC);
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            }
            return mServiceResponse;
        }

        /// <summary>
        /// Builds one detail view for a client, chosen by vClientInfoType. The date and year
        /// strings go to the DAL unchanged. The switch below decides which tables of the returned
        /// set are mapped and in what order they enter the container.
        /// </summary>
        public ServiceResponse GetClientInfoType(ClientInfoType vClientInfoType, int vFirmnumber, string vClientBoid,
            string vFinancialyear, string vTranStDate, string vTranEnDate, string vFinanceStDate,
            string vFinanceEnDate, string vLastHoldDate, string vLastMarketDate)
        {
            ServiceResponse mServiceResponse = null;
            ClientInfoDAL mClientInfoDAL = null;
            DataSet mDataSet = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            mClientInfoDAL = new ClientInfoDAL(CurrUserObj);

            // The data set is fetched for every type, including DISInfo (the cheque book issue), which does not use
            // it and reads through its own reader instead.
            mDataSet = mClientInfoDAL.GetClientInfoType(vClientInfoType, vFirmnumber, vClientBoid, vFinancialyear,
                vTranStDate, vTranEnDate, vFinanceStDate, vFinanceEnDate, vLastHoldDate, vLastMarketDate);
            // An enum value with no case here adds nothing to the container. The empty container
            // is still passed to Serialize after the switch.
            switch (vClientInfoType)
            {
                // Holding, Transaction, FinancialSt, FeesDet, POAHOLDER and UCC read the first
                // table by position, so for those types the DAL must put the wanted table first.
                // The three-list cases read tables by name, and DISInfo reads none of them.
                case ClientInfoType.Holding:
                    List<vwRptClHoldingReportSC> mvwRptClHoldingReportSC = null;
                    // Holding rows go through ReportHoldingBLL's mapper, so the list has the
                    // vwRptClHoldingReportSC shape used by that report code.
                    mvwRptClHoldingReportSC = ReportHoldingBLL.FillvwClHoldingReportSC(mDataSet.Tables[0]);
                    mListContainer.AddCollection(mvwRptClHoldingReportSC);
                    break;
                case ClientInfoType.Transaction:
                    List<vwRptTranAllSC> mvwRptTranAllSC = null;
                    // The list is passed in as null and replaced by the helper's return value. The
                    // "N" flag is passed through to ReportTranBLL as is.
                    mvwRptTranAllSC = ReportTranBLL.FillvwTranAllSC(mDataSet.Tables[0], mvwRptTranAllSC, "N");
                    mListContainer.AddCollection(mvwRptTranAllSC);
                    break;
                case ClientInfoType.FinancialSt:
                    List<vwRptGlobBillLedgerSC> mvwRptGlobBillLedgerSC = null;
                    // Financial statement rows use the global bill ledger mapper from
                    // ReportGlobBillBLL, on the first table of the set.
                    mvwRptGlobBillLedgerSC = ReportGlobBillBLL.FillvwGlobBillLedgerSC(mDataSet.Tables[0]);
                    mListContainer.AddCollection(mvwRptGlobBillLedgerSC);
                    break;
                // DISInfo gets no data from the data set. It runs a second query through
                // IssueInstructionBookDAL, using only the firm number and client BOID, so the date
                // arguments have no effect on this view.
                case ClientInfoType.DISInfo:
                    IssueInstructionBookDAL mIssueInstructionBookDAL;
                    List<IssueInstructionBookSC> mIssueInstructionBookSC;
                    mIssueInstructionBookSC = null;
                    IssueInstructionBookParam mIssueInstructionBookParam;
                    // Only infirmnumber and icclientboid are set on the parameter object. Its
                    // other fields keep whatever defaults the type gives them.
                    mIssueInstructionBookParam = new IssueInstructionBookParam();
                    mIssueInstructionBookParam.infirmnumber = vFirmnumber;
                    mIssueInstructionBookParam.icclientboid = vClientBoid;
                    mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);
                    // The reader is mapped inside the callback. The captured list is read after
                    // GetChqBookIssueClient returns and stays null if the callback never ran.
                    mIssueInstructionBookDAL.GetChqBookIssueClient(mIssueInstructionBookParam, vReader =>
                    {
                        mIssueInstructionBookSC = IssueInstructionBookBLL.FillIssueInstructionDet(vReader);
                    });
                    // The list is added without a null check, so the container can carry a null
                    // collection for this view.
                    mListContainer.AddCollection(mIssueInstructionBookSC);
                    break;
                case ClientInfoType.FeesDet:
                    List<FeeChargesDetSC> mFeeChargesDetSC;
                    // Fee details come from the first table. The dates in this list are already
                    // formatted as text by FillClientFeeDetails.
                    mFeeChargesDetSC = FillClientFeeDetails(mDataSet.Tables[0]);
                    mListContainer.AddCollection(mFeeChargesDetSC);
                    break;
                case ClientInfoType.POAHOLDER:
                    List<BOPOAHolderSC> mBOPOAHolderSC;
                    // POA holder rows also come from the first table by position.
                    mBOPOAHolderSC = FillBOPOAHolderSC(mDataSet.Tables[0]);
                    mListContainer.AddCollection(mBOPOAHolderSC);
                    break;
                case ClientInfoType.DematDet:
                    List<DematSetupSC> mDematSetupSC;
                    List<DematSetupDetSC> mDematSetupDetSC;
                    List<DematRejectDetSC> mDematRejectDetSC;
                    // Three named tables map to three collections. Each helper reads Rows without
                    // a null check, so DematSetup, DematSetupDet and DematRejectDet must exist in
                    // the set even when they are empty.
                    mDematSetupSC = FillDematSetupSC(mDataSet.Tables["DematSetup"]);
                    mDematSetupDetSC = FillDematSetupDet(mDataSet.Tables["DematSetupDet"]);
                    mDematRejectDetSC = FillDematRejectDet(mDataSet.Tables["DematRejectDet"]);
                    // The order of the three collections here is setup, then setup details, then
                    // rejections.
                    mListContainer.AddCollection(mDematSetupSC, mDematSetupDetSC, mDematRejectDetSC);
                    break;

                case ClientInfoType.PledgeDet:
                    List<PledgeMainSC> mPledgeMainSC;
                    List<PledgeDetSC> mPledgeDetSC;
                    List<UnPledgeDetSC> mUnPledgeDetSC;
                    // Pledge main, pledge detail and unpledge detail tables are looked up by name.
                    // All three must be present for their helpers to read Rows.
                    mPledgeMainSC = FillPledgeMain(mDataSet.Tables["TblPledgeMain"]);
                    mPledgeDetSC = FillPledgeDet(mDataSet.Tables["TblPledgeDet"]);
                    mUnPledgeDetSC = FillUnPledgeDet(mDataSet.Tables["TblUnPledgeDet"]);
                    // Added as main, detail, unpledge, matching the order in which the tables were
                    // mapped.
                    mListContainer.AddCollection(mPledgeMainSC, mPledgeDetSC, mUnPledgeDetSC);
                    break;

                case ClientInfoType.ExtPledgeDet:
                    List<ExtPledgeMainSC> mExtPledgeMainSC;
                    List<ExtPledgeDetSC> mExtPledgeDetSC;
                    List<ExtUnPledgeSC> mExtUnPledgeSC;
                    // External pledge tables use their own names and their own mappers, which key
                    // rows by NTRANSACTION.
                    mExtPledgeMainSC = FillTblExtPledgeMainSC(mDataSet.Tables["TblExtPledgeMain"]);
                    mExtPledgeDetSC = FillTblExtPledgeDetSC(mDataSet.Tables["TblExtPledgeDet"]);
                    mExtUnPledgeSC = FillExtUnPledgeSC(mDataSet.Tables["TblExtUnPledgeDet"]);
                    // Added in the order main, detail, unpledge, the same order the pledge case
                    // uses.
                    mListContainer.AddCollection(mExtPledgeMainSC, mExtPledgeDetSC, mExtUnPledgeSC);
                    break;

                case ClientInfoType.ClientFreezeUnFreeze:
                    List<ClFreezeSC> mClFreezeSC;
                    List<ClUnFreezeSC> mClUnFreezeSC;
                    // Freeze and unfreeze rows come from two separately named tables and go into
                    // two collections, freeze first.
                    mClFreezeSC = FillClFreezeSC(mDataSet.Tables["TBLCDSLCLFREEZESC"]);
                    mClUnFreezeSC = FillClUnFreezeSC(mDataSet.Tables["TBLCDSLCLUNFREEZESC"]);
                    mListContainer.AddCollection(mClFreezeSC, mClUnFreezeSC);
                    break;

                case ClientInfoType.OffBuyerMaster:
                    List<BenificiaryBuyerDetailsLogSC> mBenificiaryBuyerLogSC;
                    List<DPU9LogSC> mDPU9LogSC;
                    DataTable mTblMain;
                    // The buyer-registration table is kept in a local before mapping. The DPU9
                    // table is looked up inline on the next line.
                    mTblMain = mDataSet.Tables["TblMain"];
                    mBenificiaryBuyerLogSC = FillOffmktBuyersRegData(mTblMain);
                    mDPU9LogSC = FillDPU9LogSC(mDataSet.Tables["TblDPU9"]);
                    // The buyer log list goes in first and the DPU9 list second.
                    mListContainer.AddCollection(mBenificiaryBuyerLogSC, mDPU9LogSC);
                    break;

                case ClientInfoType.UCC:
                    List<UCCClientInfoSC> mUCCClientInfoSC;
                    // UCC rows come from the first table of the set.
                    mUCCClientInfoSC = FillUCCClientInfoSC(mDataSet.Tables[0]);
                    mListContainer.AddCollection(mUCCClientInfoSC);
                    break;


            }
            // Serialization happens once, after the switch, for every enum value, including values
            // that added nothing.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);


            return mServiceResponse;
        }

        /// <summary>
        /// Fills one client summary from the first row of the detail table, applies masking, and
        /// then adds single values read from the other tables. It returns null only when the detail
        /// table is empty, before any other table is touched.
        /// </summary>
        private ClientInformationSC FillClientInformationSC(DataTable vClientDetail, DataTable vDorment, DataTable vLedger,
            DataTable vBillDate, DataTable vTranDate, DataTable vHoldingDate, DataTable vTranStDate,
           DataTable vBosignature, DataTable vLdledger, string ISDISABLEMASK)
        {
            // The summary is created only after the detail table is known to have a row. The
            // string locals below are scratch space for the masking steps.
            ClientInformationSC mClientInformationSC = null;
            string strPAN = null;
            string strMob = null;
            string strEmail = null;
            // An empty detail table ends the method here, so none of the other tables is read and
            // the caller receives null.
            if (vClientDetail.Rows.Count <= 0) return null;
            // Only the first row is used, and any further rows in the detail table are ignored.
            // The same local is later reused for the first row of each other table.
            DataRow mRow = vClientDetail.Rows[0];
            // Each property reads one column. Nominee and guardian names are joined with single
            // spaces from first, middle and last parts, so an empty or null middle part gives two
            // spaces, for example "A", "", "B" becomes "A  B". CCLIENTNAME is the BOID, then " -
            // ", then the name. The three PEP flags become "NO" only for exactly "N", and "YES"
            // for any other value. CISPOA becomes a bool through CheckPoaID.
            mClientInformationSC = new ClientInformationSC
            {
                CCLIENTID = BLLConverter.GetString(mRow, "CCLientboid"),
                CCLIENTNAME = BLLConverter.GetString(mRow, "CCLientboid") +  " - " +  BLLConverter.GetString(mRow, "CCLIENTNAME"),
                CDPINTERNALREFERENCENO = BLLConverter.GetString(mRow, "CDPINTERNALREFERENCENO"),
                CCLPOAID = BLLConverter.GetString(mRow, "CCLPOAID"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(mRow, "CDPSTATUSDESCRIPTION"),
                CFEESMAINCODE = BLLConverter.GetString(mRow, "cfeesmaincode"),
                CCLIENTADDRESS1 = BLLConverter.GetString(mRow, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(mRow, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(mRow, "CCLIENTADDRESS3"),
                CCLIENTCITY = BLLConverter.GetString(mRow, "CCLIENTCITY"),
                CCLIENTSTATE = BLLConverter.GetString(mRow, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = BLLConverter.GetString(mRow, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = BLLConverter.GetString(mRow, "CCLIENTPINCODE"),
                CEMAILADDRESS = BLLConverter.GetString(mRow, "CEMAILADDRESS"),
                CSECONDHOLDER = BLLConverter.GetString(mRow, "CSECONDHOLDER"),
                CTHIRDHOLDER = BLLConverter.GetString(mRow, "CTHIRDHOLDER"),
                CCUSTOMERSTATUS = BLLConverter.GetString(mRow, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(mRow, "CCUSTOMERSUBSTATUS"),
                CCUSTOMERCATEGORY = BLLConverter.GetString(mRow, "CCUSTOMERCATEGORY"),
                CBRANCHCODE = BLLConverter.GetString(mRow, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(mRow, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(mRow, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(mRow, "CFAMILYNAME"),
                DACCOUNTOPENINGDATE = BLLConverter.GetNullableDateTime(mRow, "DACCOUNTOPENINGDATE"),
                DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(mRow, "DACCOUNTCLOSINGDATE"),
                CITPANNUMBER = BLLConverter.GetString(mRow, "CITPANNUMBER"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(mRow, "CCLIENTTELEPHONENO"),
                CLDCLIENTCODE = BLLConverter.GetString(mRow, "CLDCLIENTCODE"),
                CFREEZACCOUNT = BLLConverter.GetString(mRow, "CFREEZACCOUNT"),
                CFREEZEREASON = BLLConverter.GetString(mRow, "CFREEZEREASON"),
                CDIGITAL = BLLConverter.GetString(mRow, "CDIGITAL"),
                DPOASETUPDATE = BLLConverter.GetDateTime(mRow, "DPOASETUPDATE"),
                CPOASTATUS = BLLConverter.GetString(mRow, "CPOASTATUS"),
                CCLIENTNOMINEE = string.Join(" ", BLLConverter.GetString(mRow, "n1cnomineename"),
                BLLConverter.GetString(mRow, "n1cnomineemiddlename"), BLLConverter.GetString(mRow, "n1cnomineelastname")),
                CCUSTOMERPRODUCTSTATUS = BLLConverter.GetString(mRow, "CCUSTOMERPRODUCTSTATUS"),
                CPCLIENTADDRESS1 = BLLConverter.GetString(mRow, "CPCLIENTADDRESS1"),
                CPCLIENTADDRESS2 = BLLConverter.GetString(mRow, "CPCLIENTADDRESS2"),
                CPCLIENTADDRESS3 = BLLConverter.GetString(mRow, "CPCLIENTADDRESS3"),
                CPCLIENTCITY = BLLConverter.GetString(mRow, "CPCLIENTCITY"),
                CPCLIENTSTATE = BLLConverter.GetString(mRow, "CPCLIENTSTATE"),
                CPCLIENTCOUNTRY = BLLConverter.GetString(mRow, "CPCLIENTCOUNTRY"),
                CPCLIENTPINCODE = BLLConverter.GetString(mRow, "CPCLIENTPINCODE"),
                CNOMINEEADDRESS1 = BLLConverter.GetString(mRow, "n1cnomineeaddress1"),
                CNOMINEEADDRESS2 = BLLConverter.GetString(mRow, "n1cnomineeaddress2"),
                CNOMINEEADDRESS3 = BLLConverter.GetString(mRow, "n1cnomineeaddress3"),
                CNOMINEECITY = BLLConverter.GetString(mRow, "n1cnomineecity"),
                CNOMINEESTATE = BLLConverter.GetString(mRow, "n1cnomineestate"),
                CNOMINEECOUNTRY = BLLConverter.GetString(mRow, "n1cnomineecountry"),
                CNOMINEEPIN = BLLConverter.GetString(mRow, "n1cnomineepin"),
                DNOMINEESETUPDATE = BLLConverter.GetNullableDateTime(mRow, "n1dnomineesetupdate"),
                DNOMINEEDOB = BLLConverter.GetNullableDateTime(mRow, "n1dminordateofbirth"),
                CMINOR = BLLConverter.GetString(mRow, "n1cminor"),
                CNMGUARDIAN = string.Join(" ", BLLConverter.GetString(mRow, "gn1cnmguardianfirstname"), BLLConverter.GetString(mRow, "gn1cnmguardianmiddlename"),
                BLLConverter.GetString(mRow, "gn1cnmguardianlastname")),
                CNMGUARDIANADDRESS1 = BLLConverter.GetString(mRow, "gn1cnmguardianaddress1"),
                CNMGUARDIANADDRESS2 = BLLConverter.GetString(mRow, "gn1cnmguardianaddress2"),
                CNMGUARDIANADDRESS3 = BLLConverter.GetString(mRow, "gn1cnmguardianaddress3"),
                CNMGUARDIANCITY = BLLConverter.GetString(mRow, "gn1cnmguardiancity"),
                CNMGUARDIANSTATE = BLLConverter.GetString(mRow, "gn1cnmguardianstate"),
                CNMGUARDIANCOUNTRY = BLLConverter.GetString(mRow, "gn1cnmguardiancountry"),
                CNMGUARDIANPIN = BLLConverter.GetString(mRow, "gn1cnmguardianpin"),
                DDATEOFBIRTH = BLLConverter.GetNullableDateTime(mRow, "DDATEOFBIRTH"),
                CISPOA = CheckPoaID(BLLConverter.GetString(mRow, "CISPOA")),
                CBSDA = BLLConverter.GetString(mRow, "cbsdaaccount"),
                cbackofficefreez = BLLConverter.GetString(mRow, "cbackofficefreez"),
                cbackofffreezreason = BLLConverter.GetString(mRow, "cbackofffreezreason"),

                CNOMINEE1EMAILID = BLLConverter.GetString(mRow, "n1cnomineeemail"),
                CNOMINEE1PHONENO = BLLConverter.GetString(mRow, "n1cnomineephone"),
                CNOMINEE1UID = BLLConverter.GetString(mRow, "n1cnomineeuid"),
                CNOMINEE1PAN = BLLConverter.GetString(mRow, "n1cnomineepan"),
                CNOMINEE1RELATIONSHIP = BLLConverter.GetString(mRow, "n1crelationship"),
                CNOMINEE1PERCENT = BLLConverter.GetString(mRow, "n1nsharepercent"),
                CN1MGUARDIANPRELATIONSHIP = BLLConverter.GetString(mRow, "gn1crelationship"),
                CN1MGUARDIANPERCENT = BLLConverter.GetString(mRow, "gn1nsharepercent"),
                cgeneralremarks = BLLConverter.GetString(mRow, "cgeneralremarks"),
                CUID = BLLConverter.GetString(mRow, "cuid"),

                CKYCNUMBERHOLDER1 = BLLConverter.GetString(mRow, "CKYCNUMBERHOLDER1"),
                CKYCNUMBERHOLDER2 = BLLConverter.GetString(mRow, "CKYCNUMBERHOLDER2"),
                CKYCNUMBERHOLDER3 = BLLConverter.GetString(mRow, "CKYCNUMBERHOLDER3"),
                CCLIENTNOMINEE2 = string.Join(" ",
                BLLConverter.GetString(mRow, "n2cnomineename"), BLLConverter.GetString(mRow, "n2cnomineemiddlename"),
                BLLConverter.GetString(mRow, "n2cnomineelastname")),
                CNOMINEE2ADDRESS1 = BLLConverter.GetString(mRow, "n2cnomineeaddress1"),
                CNOMINEE2ADDRESS2 = BLLConverter.GetString(mRow, "n2cnomineeaddress2"),
                CNOMINEE2ADDRESS3 = BLLConverter.GetString(mRow, "n2cnomineeaddress3"),
                CNOMINEE2COUNTRY = BLLConverter.GetString(mRow, "n2cnomineecountry"),
                CNOMINEE2STATE = BLLConverter.GetString(mRow, "n2cnomineestate"),
                CNOMINEE2CITY = BLLConverter.GetString(mRow, "n2cnomineecity"),
                CNOMINEE2PIN = BLLConverter.GetString(mRow, "n2cnomineepin"),
                DNOMINEE2SETUPDATE = BLLConverter.GetNullableDateTime(mRow, "n2dnomineesetupdate"),
                DNOMINEE2DOB = BLLConverter.GetNullableDateTime(mRow, "n2dminordateofbirth"),
                CNOMINEE2MINOR = BLLConverter.GetString(mRow, "n2cminor"),
                CNOMINEE2EMAILID = BLLConverter.GetString(mRow, "n2cnomineeemail"),
                CNOMINEE2PHONENO = BLLConverter.GetString(mRow, "n2cnomineephone"),
                CNOMINEE2UID = BLLConverter.GetString(mRow, "n2cnomineeuid"),
                CNOMINEE2PAN = BLLConverter.GetString(mRow, "n2cnomineepan"),
                CNOMINEE2RELATIONSHIP = BLLConverter.GetString(mRow, "n2crelationship"),
                CNOMINEE2PERCENT = BLLConverter.GetString(mRow, "n2nsharepercent"),
                CN2MGUARDIAN = string.Join(" ", BLLConverter.GetString(mRow, "gn2cnmguardianfirstname"), BLLConverter.GetString(mRow, "gn2cnmguardianmiddlename"),
                BLLConverter.GetString(mRow, "gn2cnmguardianlastname")),
                CN2MGUARDIANADDRESS1 = BLLConverter.GetString(mRow, "gn2cnmguardianaddress1"),
                CN2MGUARDIANADDRESS2 = BLLConverter.GetString(mRow, "gn2cnmguardianaddress2"),
                CN2MGUARDIANADDRESS3 = BLLConverter.GetString(mRow, "gn2cnmguardianaddress3"),
                CN2MGUARDIANCOUNTRY = BLLConverter.GetString(mRow, "gn2cnmguardiancountry"),
                CN2MGUARDIANSTATE = BLLConverter.GetString(mRow, "gn2cnmguardianstate"),
                CN2MGUARDIANCITY = BLLConverter.GetString(mRow, "gn2cnmguardiancity"),
                CN2MGUARDIANPIN = BLLConverter.GetString(mRow, "gn2cnmguardianpin"),
                CN2MGUARDIANPRELATIONSHIP = BLLConverter.GetString(mRow, "gn2crelationship"),
                CN2MGUARDIANPERCENT = BLLConverter.GetString(mRow, "gn2nsharepercent"),
                CSHUID = BLLConverter.GetString(mRow, "cshuid"),

                CCLIENTNOMINEE3 = string.Join(" ", BLLConverter.GetString(mRow, "n3cnomineename"), BLLConverter.GetString(mRow, "n3cnomineemiddlename"),
                BLLConverter.GetString(mRow, "n3cnomineelastname")),
                CNOMINEE3ADDRESS1 = BLLConverter.GetString(mRow, "n3cnomineeaddress1"),
                CNOMINEE3ADDRESS2 = BLLConverter.GetString(mRow, "n3cnomineeaddress2"),
                CNOMINEE3ADDRESS3 = BLLConverter.GetString(mRow, "n3cnomineeaddress3"),
                CNOMINEE3COUNTRY = BLLConverter.GetString(mRow, "n3cnomineecountry"),
                CNOMINEE3STATE = BLLConverter.GetString(mRow, "n3cnomineestate"),
                CNOMINEE3CITY = BLLConverter.GetString(mRow, "n3cnomineecity"),
                CNOMINEE3PIN = BLLConverter.GetString(mRow, "n3cnomineepin"),
                DNOMINEE3SETUPDATE = BLLConverter.GetNullableDateTime(mRow, "n3dnomineesetupdate"),
                DNOMINEE3DOB = BLLConverter.GetNullableDateTime(mRow, "n3dminordateofbirth"),
                CNOMINEE3MINOR = BLLConverter.GetString(mRow, "n3cminor"),
                CNOMINEE3EMAILID = BLLConverter.GetString(mRow, "n3cnomineeemail"),
                CNOMINEE3PHONENO = BLLConverter.GetString(mRow, "n3cnomineephone"),
                CNOMINEE3UID = BLLConverter.GetString(mRow, "n3cnomineeuid"),
                CNOMINEE3PAN = BLLConverter.GetString(mRow, "n3cnomineepan"),
                CNOMINEE3RELATIONSHIP = BLLConverter.GetString(mRow, "n3crelationship"),
                CNOMINEE3PERCENT = BLLConverter.GetString(mRow, "n3nsharepercent"),
                CN3MGUARDIAN = string.Join(" ", BLLConverter.GetString(mRow, "gn3cnmguardianfirstname"), BLLConverter.GetString(mRow, "gn3cnmguardianmiddlename"),
                BLLConverter.GetString(mRow, "gn3cnmguardianlastname")),
                CN3MGUARDIANADDRESS1 = BLLConverter.GetString(mRow, "gn3cnmguardianaddress1"),
                CN3MGUARDIANADDRESS2 = BLLConverter.GetString(mRow, "gn3cnmguardianaddress2"),
                CN3MGUARDIANADDRESS3 = BLLConverter.GetString(mRow, "gn3cnmguardianaddress3"),
                CN3MGUARDIANCOUNTRY = BLLConverter.GetString(mRow, "gn3cnmguardiancountry"),
                CN3MGUARDIANSTATE = BLLConverter.GetString(mRow, "gn3cnmguardianstate"),
                CN3MGUARDIANCITY = BLLConverter.GetString(mRow, "gn3cnmguardiancity"),
                CN3MGUARDIANPIN = BLLConverter.GetString(mRow, "gn3cnmguardianpin"),
                CN3MGUARDIANPRELATIONSHIP = BLLConverter.GetString(mRow, "gn3crelationship"),
                CN3MGUARDIANPERCENT = BLLConverter.GetString(mRow, "gn3nsharepercent"),
                NDIVIDENDBANKID = BLLConverter.GetInt32(mRow, "NDIVIDENDBANKID"),
                CDIVIDENDBANKCODE = BLLConverter.GetString(mRow,"CDIVIDENDBANKCODE"),
                CDIVIDENDBANKBRANCH = BLLConverter.GetString(mRow,"CDIVIDENDBANKBRANCH"),
                CDIVIDENDBANKACNO = BLLConverter.GetString(mRow,"CDIVIDENDBANKACNO"),
                CDIVACTYPEDESC = BLLConverter.GetString(mRow, "CDIVACTYPEDESC"),
                CDIVBANKNAME = BLLConverter.GetString(mRow, "CDIVBANKNAME"),
                CCLIENTGSTNO = BLLConverter.GetString(mRow, "CCLIENTGSTNO"),
                CCLIENTSERVICESTATE = BLLConverter.GetString(mRow, "CCLIENTSERVICESTATE"),
                CTHUID = BLLConverter.GetString(mRow, "cthuid"),
                CISADDRFLAG = BLLConverter.GetString(mRow, "caddressverifyflag"),
                CISNAMEFLAG = BLLConverter.GetString(mRow, "cnameverifyflag"),
                CISEMAILFLAG = BLLConverter.GetString(mRow, "cemailverifyflag"),
                CISMOBILEFLAG = BLLConverter.GetString(mRow, "cmobileverifyflag"),
                CISINCOMEFLAG = BLLConverter.GetString(mRow, "cincomeverifyflag"),
                CISPADDRFLAG = BLLConverter.GetString(mRow, "cpaddressverifyflag"),
                CAIDESC = BLLConverter.GetString(mRow, "caidescription"),
                CFHPEPFLAG = BLLConverter.GetString(mRow, "CFHPEPFLAG") == "N" ? "NO" : "YES",
                CSECONDHOLDERADD1 = BLLConverter.GetString(mRow, "CSECONDHOLDERADD1"),
                CSECONDHOLDERADD2 = BLLConverter.GetString(mRow, "CSECONDHOLDERADD2"),
                CSECONDHOLDERADD3 = BLLConverter.GetString(mRow, "CSECONDHOLDERADD3"),
                CSECONDHOLDERADD4 = BLLConverter.GetString(mRow, "CSECONDHOLDERADD4"),
                CSECONDHOLDERCOUNTRY = BLLConverter.GetString(mRow, "CSECONDHOLDERCOUNTRY"),
                CSECONDHOLDERCITY = BLLConverter.GetString(mRow, "CSECONDHOLDERCITY"),
                CSECONDHOLDERPIN = BLLConverter.GetString(mRow, "CSECONDHOLDERPIN"),
                CSECONDHOLDERSTATE = BLLConverter.GetString(mRow, "CSECONDHOLDERSTATE"),
                CSHMOBILENUMBER = BLLConverter.GetString(mRow, "CSHMOBILENUMBER"),
                CSHISDCODE = BLLConverter.GetString(mRow, "CSHISDCODE"),
                CSHEMAILID = BLLConverter.GetString(mRow, "CSHEMAILID"),
                CSHPEPFLAG = BLLConverter.GetString(mRow, "CSHPEPFLAG") == "N" ? "NO" : "YES",
                CSHBOD = BLLConverter.GetString(mRow, "CSHDOB"),
                CTHIRDHOLDERADD1 = BLLConverter.GetString(mRow, "CTHIRDHOLDERADD1"),
                CTHIRDHOLDERADD2 = BLLConverter.GetString(mRow, "CTHIRDHOLDERADD2"),
                CTHIRDHOLDERADD3 = BLLConverter.GetString(mRow, "CTHIRDHOLDERADD3"),
                CTHIRDHOLDERADD4 = BLLConverter.GetString(mRow, "CTHIRDHOLDERADD4"),
                CTHIRDHOLDERCOUNTRY = BLLConverter.GetString(mRow, "CTHIRDHOLDERCOUNTRY"),
                CTHIRDHOLDERCITY = BLLConverter.GetString(mRow, "CTHIRDHOLDERCITY"),
                CTHIRDHOLDERPIN = BLLConverter.GetString(mRow, "CTHIRDHOLDERPIN"),
                CTHIRDHOLDERSTATE = BLLConverter.GetString(mRow, "CTHIRDHOLDERSTATE"),
                CTHMOBILENUMBER = BLLConverter.GetString(mRow, "CTHMOBILENUMBER"),
                CTHISDCODE = BLLConverter.GetString(mRow, "CTHISDCODE"),
                CTHEMAILID = BLLConverter.GetString(mRow, "CTHEMAILID"),
                CTHPEPFLAG = BLLConverter.GetString(mRow, "CTHPEPFLAG") == "N" ? "NO" : "YES",
                CTHBOD = BLLConverter.GetString(mRow, "CTHDOB"),
                CFREEZEDFOR = BLLConverter.GetString(mRow, "CFREEZEDFOR"),

            };
            // Masking is on unless the user's flag is exactly "Y"; null, empty, "N" or lowercase
            // "y" all leave it on. Each field is masked only when it is longer than 4 characters (a
            // PAN longer than 5), so shorter values go out as stored. Masking changes the returned object itself, so
            // anything read from it after this block sees the masked values.
            if (ISDISABLEMASK != "Y")
            {
                
                    // The variables strPAN, strEmail and strMob are reused for each person in
                    // turn. Each block reads the current value from the object, builds a masked
                    // copy, and writes it back only when its length test passes.
                    strPAN = mClientInformationSC.CITPANNUMBER;
                    // The > 5 test keeps the star count Count() - 6 from going negative, which
                    // would make PadLeft throw ArgumentOutOfRangeException.
                    if (strPAN.Length > 5)
                    {
                        // PAN rule: keep the first 2 and the last 4 characters and star the rest.
                        // A 10-character value gives 2 + 4 stars + 4 = 10 characters. A
                        // 6-character value gets no stars, since its first 2 and last 4 already
                        // cover the whole string.
                        strPAN = strPAN.Substring(0, 2) + "".PadLeft(strPAN.Count() - 6, '*') + strPAN.Substring(strPAN.Length - 4);
                        mClientInformationSC.CITPANNUMBER = strPAN;
                    }
                    
                        // The client email is read from the object that the initializer just
                        // filled, so masking works on the trimmed or converted value that
                        // GetString produced.
                        strEmail = mClientInformationSC.CEMAILADDRESS;
                        // Only addresses longer than 4 characters are rewritten; shorter ones stay
                        // as stored.
                        if (strEmail.Length > 4)
                        {
                            if (strEmail.Contains("@"))
                            {
                                if (strEmail.IndexOf('@') < 3)
                                {
                                    strEmail = "".PadLeft(strEmail.IndexOf('@'), '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                                else
                                {
                                    strEmail = strEmail.Substring(0, 2) + "".PadLeft(strEmail.IndexOf("@") - 2, '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                            }
                            else
                            {
                                // Used when there is no '@'. This branch only runs for strings
                                // longer than 4 characters, so the Length > 2 test is always true
                                // here. The rest is starred to the original length.
                                strEmail = strEmail.Length > 2 ? strEmail.Substring(0, 2) + "".PadRight(strEmail.Length - 2, '*') : "".PadRight(strEmail.Length, '*');
                            }
                            // The write-back sits inside the length test, so an address of 4 or
                            // fewer characters is returned unmasked.
                            mClientInformationSC.CEMAILADDRESS = strEmail;
                        }
                    // Phone rule: star every character except the last 4 and keep the length, so
                    // "9876543210" becomes "******3210".
                    strMob = mClientInformationSC.CCLIENTTELEPHONENO;
                    // The > 4 test keeps Count() - 4 positive. Numbers of 4 or fewer characters
                    // stay as stored.
                    if (strMob.Length > 4)
                    {
                        strMob = "".PadLeft(strMob.Count() - 4, '*') + strMob.Substring(strMob.Length - 4);
                        mClientInformationSC.CCLIENTTELEPHONENO = strMob;
                    }
                   // The same PAN, email and phone rules repeat for nominee 1, 2 and 3 in that
                   // order. Twelve fields are masked in all: the client's PAN, email and phone
                   // plus the same three for each nominee.
                   strPAN = mClientInformationSC.CNOMINEE1PAN;
                    if (strPAN.Length > 5)
                    {
                        strPAN = strPAN.Substring(0, 2) + "".PadLeft(strPAN.Count() - 6, '*') + strPAN.Substring(strPAN.Length - 4);
                        mClientInformationSC.CNOMINEE1PAN = strPAN;
                    }
                    
                        // Nominee 1's email uses the same '@'-position rule as the client email,
                        // with the same 4-character threshold.
                        strEmail = mClientInformationSC.CNOMINEE1EMAILID;
                        if (strEmail.Length > 4)
                        {
                            if (strEmail.Contains("@"))
                            {
                                if (strEmail.IndexOf('@') < 3)
                                {
                                    strEmail = "".PadLeft(strEmail.IndexOf('@'), '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                                else
                                {
                                    strEmail = strEmail.Substring(0, 2) + "".PadLeft(strEmail.IndexOf("@") - 2, '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                            }
                            else
                            {
                                strEmail = strEmail.Length > 2 ? strEmail.Substring(0, 2) + "".PadRight(strEmail.Length - 2, '*') : "".PadRight(strEmail.Length, '*');
                            }
                            mClientInformationSC.CNOMINEE1EMAILID = strEmail;
                        }
                    // Nominee 1's phone keeps its last 4 characters, like the client number.
                    strMob = mClientInformationSC.CNOMINEE1PHONENO;
                    if (strMob.Length > 4)
                    {
                        strMob = "".PadLeft(strMob.Count() - 4, '*') + strMob.Substring(strMob.Length - 4);
                        mClientInformationSC.CNOMINEE1PHONENO = strMob;
                    }
                    
                   
                    // Nominee 2's PAN uses the same keep-2-and-4 rule, guarded by the same > 5
                    // length test.
                    strPAN = mClientInformationSC.CNOMINEE2PAN;
                    if (strPAN.Length > 5)
                    {
                        strPAN = strPAN.Substring(0, 2) + "".PadLeft(strPAN.Count() - 6, '*') + strPAN.Substring(strPAN.Length - 4);
                        mClientInformationSC.CNOMINEE2PAN = strPAN;
                    }
                   
                        // Nominee 2's email uses the same three-way split: '@' before index 3, '@'
                        // later, or no '@'.
                        strEmail = mClientInformationSC.CNOMINEE2EMAILID;
                        if (strEmail.Length > 4)
                        {
                            if (strEmail.Contains("@"))
                            {
                                if (strEmail.IndexOf('@') < 3)
                                {
                                    strEmail = "".PadLeft(strEmail.IndexOf('@'), '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                                else
                                {
                                    strEmail = strEmail.Substring(0, 2) + "".PadLeft(strEmail.IndexOf("@") - 2, '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                            }
                            else
                            {
                                strEmail = strEmail.Length > 2 ? strEmail.Substring(0, 2) + "".PadRight(strEmail.Length - 2, '*') : "".PadRight(strEmail.Length, '*');
                            }
                            mClientInformationSC.CNOMINEE2EMAILID = strEmail;
                        }
                    // Nominee 2's phone is starred up to its last 4 characters.
                    strMob = mClientInformationSC.CNOMINEE2PHONENO;
                    if (strMob.Length > 4)
                    {
                        strMob = "".PadLeft(strMob.Count() - 4, '*') + strMob.Substring(strMob.Length - 4);
                        mClientInformationSC.CNOMINEE2PHONENO = strMob;
                    }
                   
                   
                    // Nominee 3's PAN is masked the same way and written back only when it is
                    // longer than 5 characters.
                    strPAN = mClientInformationSC.CNOMINEE3PAN;
                    if (strPAN.Length > 5)
                    {
                        strPAN = strPAN.Substring(0, 2) + "".PadLeft(strPAN.Count() - 6, '*') + strPAN.Substring(strPAN.Length - 4);
                        mClientInformationSC.CNOMINEE3PAN = strPAN;
                    }
                   
                        // Nominee 3's email follows the same rules as the other addresses.
                        strEmail = mClientInformationSC.CNOMINEE3EMAILID;
                        if (strEmail.Length > 4)
                        {
                            if (strEmail.Contains("@"))
                            {
                                if (strEmail.IndexOf('@') < 3)
                                {
                                    strEmail = "".PadLeft(strEmail.IndexOf('@'), '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                                else
                                {
                                    strEmail = strEmail.Substring(0, 2) + "".PadLeft(strEmail.IndexOf("@") - 2, '*') + strEmail.Substring(strEmail.IndexOf('@'));
                                }
                            }
                            else
                            {
                                strEmail = strEmail.Length > 2 ? strEmail.Substring(0, 2) + "".PadRight(strEmail.Length - 2, '*') : "".PadRight(strEmail.Length, '*');
                            }
                            mClientInformationSC.CNOMINEE3EMAILID = strEmail;
                        }
                    // Nominee 3's phone is the last masked field, and the masking block ends after
                    // it.
                    strMob = mClientInformationSC.CNOMINEE3PHONENO;
                    if (strMob.Length > 4)
                    {
                        strMob = "".PadLeft(strMob.Count() - 4, '*') + strMob.Substring(strMob.Length - 4);
                        mClientInformationSC.CNOMINEE3PHONENO = strMob;
                    }

            }
            // From here the other tables are read by their first row with no row-count check, so
            // each must hold a row; Rows[0] on an empty table throws IndexOutOfRangeException.
            // These reads run whether or not masking ran.
            mRow = vDorment.Rows[0];
            mClientInformationSC.CDORMANT = BLLConverter.GetString(mRow, "CDORMANT");
            // The last dormant transaction date uses the non-nullable GetDateTime, unlike the
            // other date fields below.
            mClientInformationSC.DDORMANTLASTTRANDATE = BLLConverter.GetDateTime(mRow, "DDORMANTLASTTRANDATE");
            mRow = vLedger.Rows[0];
            // The ledger balance is read as a nullable double, so a missing value stays null
            // instead of becoming zero.
            mClientInformationSC.NLEDGERBALAMT = BLLConverter.GetNullableDouble(mRow, "NLEDGERBALAMT");
            // A null balance is shown as "NIL". Otherwise the absolute value is written to two
            // decimals, then two spaces, then the object's CDRCR text, so -1234.5 gives "1234.50
            // " followed by CDRCR.
            if (mClientInformationSC.NLEDGERBALAMT != null)
            {
                // Math.Abs drops the sign, so the text can show which side the balance is on only
                // through CDRCR. The "0.00" format uses the current culture's decimal separator.
                var vBalAmt = Math.Abs((double)mClientInformationSC.NLEDGERBALAMT);
                mClientInformationSC.CLEDGERBALAMT =
                string.Format("{0}  {1}", string.Format("{0:0.00}", vBalAmt), mClientInformationSC.CDRCR);
            }
            else
                mClientInformationSC.CLEDGERBALAMT = "NIL";
            // The LD balance is reset before the optional table is read. When TblLdLedgerBal is
            // absent the text stays empty, and "NIL" appears only when the table existed but held
            // a null balance.
            mClientInformationSC.NLEDGERLDBALAMT = null;
            mClientInformationSC.CLEDGERLDBALAMT = string.Empty;
            if (vLdledger != null)
            {
                // When the table is present it must hold a row. The same absolute-value format is
                // used, with CLDDRCR as the suffix, read from the nldbal column.
                mRow = vLdledger.Rows[0];
                mClientInformationSC.NLEDGERLDBALAMT = BLLConverter.GetNullableDouble(mRow, "nldbal");
                if (mClientInformationSC.NLEDGERLDBALAMT != null)
                {
                    var vBalAmt = Math.Abs((double)mClientInformationSC.NLEDGERLDBALAMT);
                    mClientInformationSC.CLEDGERLDBALAMT =
                    string.Format("{0}  {1}", string.Format("{0:0.00}", vBalAmt), mClientInformationSC.CLDDRCR);
                }
                else
                    mClientInformationSC.CLEDGERLDBALAMT = "NIL";
            }
            // Bill, transaction and holding dates are all nullable, so an empty database value
            // reaches the client as null rather than as a default date.
            mRow = vBillDate.Rows[0];
            mClientInformationSC.DLASTBILLDATE = BLLConverter.GetNullableDateTime(mRow, "DLASTBILLDATE");
            mRow = vTranDate.Rows[0];
            mClientInformationSC.DLASTTRANDATE = BLLConverter.GetNullableDateTime(mRow, "DLASTTRANDATE");
            // The holding-date row supplies two values, the last holding date and DLASTMARKDATE.
            mRow = vHoldingDate.Rows[0];
            mClientInformationSC.DLASTHOLDDATE = BLLConverter.GetNullableDateTime(mRow, "DLASTHOLDDATE");
            mClientInformationSC.DLASTMARKDATE = BLLConverter.GetNullableDateTime(mRow, "DLASTMARKDATE");
            // The transaction-start row supplies three dates: transaction start, transaction end
            // and the end financial date.
            mRow = vTranStDate.Rows[0];
            mClientInformationSC.DSTARTTRANDATE = BLLConverter.GetNullableDateTime(mRow, "DSTARTTRANDATE");
            mClientInformationSC.DENDTRANDATE = BLLConverter.GetNullableDateTime(mRow, "DENDTRANDATE");
            mClientInformationSC.DENDFINDATE = BLLConverter.GetNullableDateTime(mRow, "DENDFINDATE");

            // A signature table with no rows leaves BOSIGNATURE unset, because the initializer
            // does not assign it. The table itself must still be present.
            if (vBosignature.Rows.Count > 0)
            {
                mRow = vBosignature.Rows[0];
                // GetByte reads the raw BOSIGNATURE column into the property, and the next line
                // replaces it.
                mClientInformationSC.BOSIGNATURE = BLLConverter.GetByte(mRow, "BOSIGNATURE");
                // The stored bytes are replaced by their conversion to JPEG, so the response
                // carries the converted image and not the raw column value.
                mClientInformationSC.BOSIGNATURE = BLLConverter.ConvertToJpegByte(mClientInformationSC.BOSIGNATURE, ImageFormat.Jpeg);
            }
            // The returned object carries the masked values, because masking changed this same
            // instance.
            return mClientInformationSC;
        }
        /// <summary>
        /// Maps the CISPOA text to a flag. Null, empty or whitespace gives false, exactly "N" gives
        /// false, and any other text, including lowercase "n" or "Y", gives true.
        /// </summary>
        private bool CheckPoaID(string vPOAID)
        {
            if (!String.IsNullOrWhiteSpace(vPOAID) == true)
            {
                if (vPOAID == "N") return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns drill-down rows for one client's instruction-book data. The firm number, client
        /// code, book object and option string are passed to the DAL as given, and the rows are
        /// mapped into one list.
        /// </summary>
        public ServiceResponse GetClientInfoDISZoom(int vFirmNumber, string vClientCode, 
            IssueInstructionBookSC vIssueInstructionBookSC, string vOption)
        {
            ServiceResponse mServiceResponse = null;
            var mDAL = new ClientInfoDAL(CurrUserObj);
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = new List<ZoomRptPoaIssueChqBookSC>();
            ListContainer mListContainer = new ListContainer();
            DataTable mTable = null;
            // The DAL returns a single DataTable here, not a data set, so no table-name lookup is
            // involved.
            mTable = mDAL.GetClientInfoDISZoom(vFirmNumber, vClientCode, vIssueInstructionBookSC, vOption);
            // A null table or one without rows leads to the "No Data Found" message through
            // DALException before any mapping is attempted.
            if (mTable==null || mTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            // The list created in the declaration is discarded and replaced by this result, which
            // is null for a table with no rows.
            mZoomRptPoaIssueChqBookSC = FillClInFoDISZoom(mTable);
            // This path uses Add instead of AddCollection before the container is serialized.
            mListContainer.Add(mZoomRptPoaIssueChqBookSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
        #region BLLHelperMethod

        /// <summary>
        /// Maps only NBOOKNUMBER for each row, as a 64-bit integer. No other column is read.
        /// </summary>
        private static List<IssueInstructionBookSC> FillIssueInstructionBookSC(DataTable vDataTable)
        {
            List<IssueInstructionBookSC> mIssueInstructionBookSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mIssueInstructionBookSC = (from DataRow dr in vDataTable.Rows
                                       select new IssueInstructionBookSC
                                       {
                                           NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                                       }).ToList();
            return mIssueInstructionBookSC;
        }
        #region Dematsetup

        /// <summary>
        /// Maps each demat setup row into one object, with one output row for each input row, in
        /// table order.
        /// </summary>
        private static List<DematSetupSC> FillDematSetupSC(DataTable vDataTable)
        {
            List<DematSetupSC> mDematSetupSC = null;
            // As in every list helper here, an empty table gives null rather than an empty list,
            // and that null is what the caller adds to the container.
            if (vDataTable.Rows.Count == 0) return null;
            mDematSetupSC = (from DataRow dr in vDataTable.Rows
                             select new DematSetupSC
                             {
                                 // DENTRYDATE and DDISPATCHDATE use the non-nullable date getter.
                                 // Quantity and paid-up value are read as doubles.
                                 DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                 CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                 NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                 CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                 NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                 NISINPAIDUPVAL = BLLConverter.GetDouble(dr, "NISINPAIDUPVAL"),
                                 CSECURITYTYPEDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                                 DDISPATCHDATE = BLLConverter.GetDateTime(dr, "DDISPATCHDATE"),
                                 CSOURCE = BLLConverter.GetString(dr, "CSOURCE"),
                             }).ToList();
            return mDematSetupSC;
        }

        /// <summary>
        /// Maps certificate-level demat rows. The start and end distinctive numbers are read with
        /// GetInt32, and the quantities are doubles.
        /// </summary>
        private static List<DematSetupDetSC> FillDematSetupDet(DataTable vDataTable)
        {
            List<DematSetupDetSC> mDematSetupDetSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mDematSetupDetSC = (from DataRow dr in vDataTable.Rows
                                select new DematSetupDetSC
                                {
                                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                    NDEMATACCEPTEDQTY = BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                                    CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                                    CCERTIFICATENUMBER = BLLConverter.GetString(dr, "CCERTIFICATENUMBER"),
                                    CSTARTDISTINCTIVENO = BLLConverter.GetInt32(dr, "CSTARTDISTINCTIVENO"),
                                    CENDDISTINCTIVENO = BLLConverter.GetInt32(dr, "CENDDISTINCTIVENO"),
                                }).ToList();
            return mDematSetupDetSC;
        }

        /// <summary>
        /// Maps demat rejection rows. The requested quantity is read with GetInt32, while the
        /// accepted and rejected quantities are doubles.
        /// </summary>
        private static List<DematRejectDetSC> FillDematRejectDet(DataTable vDataTable)
        {
            List<DematRejectDetSC> mDematRejectDetSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mDematRejectDetSC = (from DataRow dr in vDataTable.Rows
                                 select new DematRejectDetSC
                                 {
                                     CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                     NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                     NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                                     NDEMATACCEPTEDQTY = BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                                     NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                                     CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                                     DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                     CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                     CREJECTIONCODE = BLLConverter.GetString(dr, "CREJECTIONCODE"),
                                 }).ToList();
            return mDematRejectDetSC;
        }
        #endregion Dematsetup
        #region Pledge

        /// <summary>
        /// Maps pledge header rows. NSERIALNO is read as Int64, as it is in the pledge and unpledge
        /// detail helpers that follow.
        /// </summary>
        private static List<PledgeMainSC> FillPledgeMain(DataTable vDataTable)
        {
            List<PledgeMainSC> mPledgeMainSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mPledgeMainSC = (from DataRow dr in vDataTable.Rows
                             select new PledgeMainSC
                             {
                                 DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                 DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                                 NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                 CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                 CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                 DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                             }).ToList();
            return mPledgeMainSC;
        }

        /// <summary>
        /// Maps pledge detail rows, each carrying the serial and sequence numbers along with the
        /// ISIN, quantity and value.
        /// </summary>
        private static List<PledgeDetSC> FillPledgeDet(DataTable vDataTable)
        {
            List<PledgeDetSC> mPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mPledgeDetSC = (from DataRow dr in vDataTable.Rows
                            select new PledgeDetSC
                            {
                                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                            }).ToList();
            return mPledgeDetSC;

        }

        /// <summary>
        /// Maps unpledge rows. These carry a transaction date, which the pledge detail rows lack.
        /// </summary>
        private static List<UnPledgeDetSC> FillUnPledgeDet(DataTable vDataTable)
        {
            List<UnPledgeDetSC> mUnPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mUnPledgeDetSC = (from DataRow dr in vDataTable.Rows
                              select new UnPledgeDetSC
                              {
                                  NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                  NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                  DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                  CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                  NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                  NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                                  CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              }).ToList();
            return mUnPledgeDetSC;
        }

        #endregion Pledge
        #region ExtPledge

        /// <summary>
        /// Maps external pledge headers keyed by NTRANSACTION as Int32. Each row carries both the
        /// pledgor and the pledgee BOID, plus the pledgor name.
        /// </summary>
        private static List<ExtPledgeMainSC> FillTblExtPledgeMainSC(DataTable vDataTable)
        {
            List<ExtPledgeMainSC> mExtPledgeMainSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mExtPledgeMainSC = (from DataRow dr in vDataTable.Rows
                                select new ExtPledgeMainSC
                                {
                                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                    DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                                    NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                    CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                    CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                    CPLEDGORNAME = BLLConverter.GetString(dr, "CPLEDGORNAME"),
                                    CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                    DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                }).ToList();
            return mExtPledgeMainSC;
        }

        /// <summary>
        /// Maps external pledge detail rows. The same NTRANSACTION column is read as Int32, as in
        /// the header mapper.
        /// </summary>
        private static List<ExtPledgeDetSC> FillTblExtPledgeDetSC(DataTable vDataTable)
        {
            List<ExtPledgeDetSC> mExtPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mExtPledgeDetSC = (from DataRow dr in vDataTable.Rows
                               select new ExtPledgeDetSC
                               {
                                   NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                   NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                   CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                   NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                   NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                                   CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               }).ToList();
            return mExtPledgeDetSC;
        }


        /// <summary>
        /// Maps external unpledge rows, which carry DDATEOFUNPLEDGE and NUNPLEDGEVALUE in place of
        /// a transaction date and pledge value.
        /// </summary>
        private static List<ExtUnPledgeSC> FillExtUnPledgeSC(DataTable vDataTable)
        {
            List<ExtUnPledgeSC> mExtUnPledgeSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mExtUnPledgeSC = (from DataRow dr in vDataTable.Rows
                              select new ExtUnPledgeSC
                              {
                                  DDATEOFUNPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFUNPLEDGE"),
                                  NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                  CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                  NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                  NUNPLEDGEVALUE = BLLConverter.GetDouble(dr, "NUNPLEDGEVALUE"),
                                  CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              }).ToList();
            return mExtUnPledgeSC;
        }

        #endregion ExtPledge

        /// <summary>
        /// Maps closure instruction rows. The &lt;= 0 test on a row count is the same as == 0.
        /// </summary>
        private static List<TranClosureSC> FillTranClosureSC(DataTable vDataTable)
        {
            List<TranClosureSC> mTranClosureSC = null;
            if (vDataTable.Rows.Count <= 0) return null;
            mTranClosureSC = (from DataRow dr in vDataTable.Rows
                              select new TranClosureSC
                              {
                                  NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                  DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                  DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                  CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                  CISINNAME = BLLConverter.GetString(dr, "CISINNAME"),
                                  NQUANTITY = BLLConverter.GetInt32(dr, "NQUANTITY"),
                                  CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "CINSTRUCTIONTYPE")
                              }).ToList();
            return mTranClosureSC;
        }

        /// <summary>
        /// Maps fee charge rows. The amount limits and percentages are nullable doubles, so empty
        /// columns stay null.
        /// </summary>
        private static List<FeeChargesDetSC> FillClientFeeDetails(DataTable vDataTable)
        {
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            if (vDataTable.Rows.Count <= 0) return null;
            mFeeChargesDetSC = (from DataRow dr in vDataTable.Rows
                                select new FeeChargesDetSC
                                {
                                    NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                                    NFIXEDAMOUNT = BLLConverter.GetNullableDouble(dr, "NFIXEDAMOUNT"),
                                    NMINIMUM = BLLConverter.GetNullableDouble(dr, "NMINIMUM"),
                                    NMAXIMUM = BLLConverter.GetNullableDouble(dr, "NMAXIMUM"),
                                    NPERCENTAGE = BLLConverter.GetNullableDouble(dr, "NPERCENTAGE"),
                                    NPERCERTIFICATE = BLLConverter.GetNullableDouble(dr, "NPERCERTIFICATE"),
                                    DLASTMODIFIEDDATE = BLLConverter.GetString(dr, "DLASTMODIFIEDDATE"),
                                    DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE").ToString("dd/MM/yyy"),
                                    DTODATE = BLLConverter.GetDateTime(dr, "DTODATE").ToString("dd/MM/yyy"),
                                    NFREEINSTRUCTIONS = BLLConverter.GetNullableDouble(dr, "NFREEINSTRUCTIONS"),
                                    CINCLUDECDSLCHGSINRATE = BLLConverter.GetString(dr, "CINCLUDECDSLCHGSINRATE"),
                                    CDPFEESDESCRIPTION = BLLConverter.GetString(dr, "DPFEES")
                                }).ToList();
            return mFeeChargesDetSC;
        }


        /// <summary>
        /// Maps fee main-code rows into a code with its from and to dates.
        /// </summary>
        private static List<FeesMainCodeSC> FillFeesMainCodeSC(DataTable vDataTable)
        {
            List<FeesMainCodeSC> mFeesMainCodeSC = null;
            // This is the only list helper that accepts a null table. GetClientInfo looks
            // TblClientFees up by name, which can yield null.
            if (vDataTable == null) return null;
            if (vDataTable.Rows.Count == 0) return null;
            mFeesMainCodeSC = (from DataRow dr in vDataTable.Rows
                               select new FeesMainCodeSC
                               {
                                   CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                                   DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE"),
                                   DTODATE = BLLConverter.GetDateTime(dr, "DTODATE"),
                               }).ToList();
            return mFeesMainCodeSC;
        }

        /// <summary>
        /// Maps POA holder rows. DEFFECTIVEENDDATE is nullable, while the setup and effective-from
        /// dates are not.
        /// </summary>
        private static List<BOPOAHolderSC> FillBOPOAHolderSC(DataTable vDataTable)
        {
            List<BOPOAHolderSC> mBOPOAHolderSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mBOPOAHolderSC = (from DataRow dr in vDataTable.Rows
                              select new BOPOAHolderSC
                              {
                                  CHOLDER = BLLConverter.GetString(dr, "CHOLDER"),
                                  CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                                  CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                                  DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE"),
                                  DEFFECTIVEFROMDATE = BLLConverter.GetDateTime(dr, "DEFFECTIVEFROMDATE"),
                                  DEFFECTIVEENDDATE = BLLConverter.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                                  CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                  CGPABPAFLAG = BLLConverter.GetString(dr, "CGPABPAFLAG"),
                                  CPOASTATUS = BLLConverter.GetString(dr, "CPOASTATUS"),
                                  CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                  CPOATOOPERATEACCOUNT = BLLConverter.GetString(dr, "CPOATOOPERATEACCOUNT"),
                              }).ToList();
            return mBOPOAHolderSC;
        }

        #region CHFreeze
        /// <summary>
        /// Maps freeze rows, with the freeze id read as Int64 and its initiation, activation and
        /// expiry dates.
        /// </summary>
        private static List<ClFreezeSC> FillClFreezeSC(DataTable vDataTable)
        {
            List<ClFreezeSC> mClFreezeSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mClFreezeSC = (from DataRow dr in vDataTable.Rows
                           select new ClFreezeSC
                           {
                               CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                               NFREEZEID = BLLConverter.GetInt64(dr, "NFREEZEID"),
                               DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                               DFREEZEACTDATE = BLLConverter.GetDateTime(dr, "DFREEZEACTDATE"),
                               CFREEZEREACONCODE = BLLConverter.GetString(dr, "CFREEZEREASONCODE"),
                               CFREEZEINITIATEDBY = BLLConverter.GetString(dr, "CFREEZEINITIATEDBY"),
                               DEXPIRYDATE = BLLConverter.GetDateTime(dr, "DEXPIRYDATE"),
                               CFREEZESTATUS = BLLConverter.GetString(dr, "CFREEZESTATUS"),
                               CFREEZEACTTYPE = BLLConverter.GetString(dr, "CFREEZEACTTYPE"),
                               CFREEZEREASONDESC = BLLConverter.GetString(dr, "CFREEZEREASONDESC"),
                               CFREEZESUBOPTION = BLLConverter.GetString(dr, "CFREEZESUBOPTION"),
                               COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),

                           }).ToList();
            return mClFreezeSC;
        }
        /// <summary>
        /// Maps unfreeze rows. They share the freeze reference, id and initiation date with the
        /// freeze rows and add the unfreeze date.
        /// </summary>
        private static List<ClUnFreezeSC> FillClUnFreezeSC(DataTable vDataTable)
        {
            List<ClUnFreezeSC> mClUnFreezeSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mClUnFreezeSC = (from DataRow dr in vDataTable.Rows
                             select new ClUnFreezeSC
                             {
                                 CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                                 NFREEZEID = BLLConverter.GetInt64(dr, "NFREEZEID"),
                                 DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                                 DUNFREEZEDATE = BLLConverter.GetDateTime(dr, "DUNFREEZEDATE"),
                                 COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                             }).ToList();
            return mClUnFreezeSC;
        }
        #endregion CHFreeze
        #region CHZoom
        /// <summary>
        /// Maps DIS zoom rows. The column names differ from the properties: ISINNAME feeds
        /// CISINNAME and INSTRUCTIONTYPE feeds CINSTRUCTIONTYPE.
        /// </summary>
        private static List<ZoomRptPoaIssueChqBookSC> FillClInFoDISZoom(DataTable mDataTable)
        {
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            mZoomRptPoaIssueChqBookSC = (from DataRow dr in mDataTable.Rows
                                         select new ZoomRptPoaIssueChqBookSC
                                         {
                                             // CSERIALNO is the only field in these helpers read
                                             // with GetStringWithoutTrim. The other string fields
                                             // use GetString.
                                             CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                                             DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                             DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                             CISINNAME = BLLConverter.GetString(dr, "ISINNAME"),
                                             CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "INSTRUCTIONTYPE"),
                                             NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                         }).ToList();

             return mZoomRptPoaIssueChqBookSC;
        }

        #endregion CHZoom
        #region CSEnrollFrm
        /// <summary>
        /// Maps UCC rows. NCONSENTFLAG is read as an integer, and the exchange, segment and member
        /// ids are strings.
        /// </summary>
        private static List<UCCClientInfoSC> FillUCCClientInfoSC(DataTable vDataTable)
        {
            List<UCCClientInfoSC> mUCCClientInfoSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mUCCClientInfoSC = (from DataRow dr in vDataTable.Rows
                                select new UCCClientInfoSC
                                {
                                    NCONSENTFLAG = BLLConverter.GetInt32(dr, "NCONSENTFLAG"),
                                    CEXCHANGEID = BLLConverter.GetString(dr, "CEXCHANGEID"),
                                    CUCC = BLLConverter.GetString(dr, "CUCC"),
                                    CSEGMENTCODE = BLLConverter.GetString(dr, "CSEGMENTCODE"),
                                    CCMID = BLLConverter.GetString(dr, "CCMID"),
                                    CTMID = BLLConverter.GetString(dr, "CTMID"),
                                    CLINKSTATUS = BLLConverter.GetString(dr, "CLINKSTATUS"),
                                }).ToList();
            return mUCCClientInfoSC;
        }

        #endregion CSEnrollFrm
        #region Offline Buyer / DPU9
        /// <summary>
        /// Offline Buyers Registration Data
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        public static List<BenificiaryBuyerDetailsLogSC> FillOffmktBuyersRegData(DataTable mDataTable)
        {
            // Buyer rows read the PAN exemption flag from column CBUYERPANEXMPTIONFLAG. The DPU9
            // mapper below fills its property of the same name from cbuyerpanexemptionflag, a
            // different column spelling.
            List<BenificiaryBuyerDetailsLogSC> mBenificiaryBuyerLogSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            mBenificiaryBuyerLogSC = (from DataRow dr in mDataTable.Rows
                                      select new BenificiaryBuyerDetailsLogSC
                                      {
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                          CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                          CBUYERBOID = BLLConverter.GetString(dr, "CBUYERBOID"),
                                          CBUYERBOTYPE = BLLConverter.GetString(dr, "CBUYERBOTYPE"),
                                          CBUYERPANEXMPTIONFLAG = BLLConverter.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                                          CBUYERPAN = BLLConverter.GetString(dr, "CBUYERPAN"),
                                          CUPLOADSTATUS = BLLConverter.GetString(dr, "CUPLOADSTATUS")
                                      }).ToList();
            return mBenificiaryBuyerLogSC;
        }

        /// <summary>
        /// Offline Buyers DPU9 Data
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        public static List<DPU9LogSC> FillDPU9LogSC(DataTable mDataTable)
        {
            List<DPU9LogSC> mDPU9LogSC = null;

            // An empty DPU9 table gives null, like the buyer-registration table above. Each helper
            // checks its own table, so one list can be null while the other is not.
            if (mDataTable.Rows.Count == 0) return null;
            mDPU9LogSC = (from DataRow dr in mDataTable.Rows
                          select new DPU9LogSC
                          {
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CBUYERBOID = BLLConverter.GetString(dr, "CBUYERBOID"),
                              CACTIVEDELINKED = BLLConverter.GetString(dr, "CACTIVEDELINKED"),
                              CSELLERPAN = BLLConverter.GetString(dr, "CSELLERPAN"),
                              CSELLERPANEXEMPTIONFLAG = BLLConverter.GetString(dr, "CSELLERPANEXEMPTIONFLAG"),
                              CTRANSACTIONSOURCE = BLLConverter.GetString(dr, "CTRANSACTIONSOURCE"),
                              CUSERID = BLLConverter.GetString(dr, "CUSERID"),
                              DLINKACTIVATEDDATE = BLLConverter.GetDateTime(dr, "DLINKACTIVATEDDATE"),
                              NBATCHNO = BLLConverter.TryGetInt64(dr, "NBATCHNO"),
                              CBUYERPANEXMPTIONFLAG = BLLConverter.GetString(dr, "cbuyerpanexemptionflag"),
                              CBUYERPAN = BLLConverter.GetString(dr, "CBUYERPAN"),
                              NSEQUENCENO = BLLConverter.TryGetInt64(dr, "NSEQUENCENO"),
                              DOTPDATETIME = BLLConverter.GetDateTime(dr, "DOTPDATETIME"),
                              DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE")
                          }).ToList();
            return mDPU9LogSC;
        }
        #endregion
        #endregion
    }

}
