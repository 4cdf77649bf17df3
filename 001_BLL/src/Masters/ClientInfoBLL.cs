/*
 * Serves a depository participant's client lookups by firm number and client BO ID. Each public
 * method builds a ClientInfoDAL, or an IssueInstructionBookDAL for cheque issue, with the current
 * user, and maps the returned rows or tables into model lists. It adds those lists to a
 * ListContainer and returns it serialized by BLLCompressor as a ServiceResponse. GetClientInfo
 * sends a multi-table DataSet to FillClientInformationSC, which builds one profile and masks tax
 * IDs, emails and phone numbers unless the user's CISDISABLEMASK is "Y". GetClientInfoType picks
 * one section by enum, and the private Fill helpers are stateless and return null for empty
 * tables. The user object given to the constructor is the only shared state.
 */
using System;
using System.Collections.Generic;
using BLL.Reports;
using Model;
using Model.Reports;
using System.Data;
using System.Linq;
using System.Text;
using Model.Masters;
using Model.Authentication;
using System.ServiceModel;
using DAL.DALBase;
using System.Data.Common;
using Model.Reports.Cheque_Book;
using Model.Reports.Ursb_Report;
using System.Drawing.Imaging;
using Model.Masters.Client;

namespace BLL.Masters
{
    /// <summary>
    /// Holds only the caller's user object. Every public method creates its own DAL instance, so
    /// calls do not depend on each other and can be made in any order on the same instance.
    /// </summary>
    public sealed class ClientInfoBLL
    {
        #region Properties

        /// <summary>
        /// Passed to every DAL constructor. Its CISDISABLEMASK is read by GetClientInfo to decide
        /// whether FillClientInformationSC masks personal fields.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion Properties
        #region Methods

        /// <summary>
        /// The user is stored as given, with no null check. A null user makes GetClientInfo throw
        /// NullReferenceException when it reads CISDISABLEMASK.
        /// </summary>
        public ClientInfoBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns every client of the firm as one ClientDetailsSC list. The DAL hands a reader to
        /// the anonymous method and FillClient turns it into a list. That list is added to the
        /// container without the null check that GetClientCode makes.
        /// </summary>
        public ServiceResponse GetAllClientDet(int vFirmnumber)
        {
            ServiceResponse response = null;
            DAL.Masters.ClientInfoDAL vClientInfoDAL = null;
            ListContainer objList = null;
            List<ClientDetailsSC> mClientSC = null;

            response = null;
            vClientInfoDAL = null;

            mClientSC = null;

            objList = null;

            vClientInfoDAL = new DAL.Masters.ClientInfoDAL(CurrUserObj);
            objList = new ListContainer();

            // The anonymous method writes to the captured mClientSC, so the list is read only
            // after GetAllClientDetails has returned.
            vClientInfoDAL.GetAllClientDetails(vFirmnumber, delegate (DbDataReader vReader)
            {
                mClientSC = BLLHelpList.FillClient(vReader);
            });
            objList.AddCollection(mClientSC);

            // Serialize takes the container by ref, and its result is the only thing returned.
            // Nothing is cached on this instance between calls.
            response = BLLCompressor.Serialize(ref objList);
            return response;
        }

        /// <summary>
        /// Looks up client codes for the firm. vClientid and vOption go to the DAL unchanged; this
        /// layer does not interpret either of them.
        /// </summary>
        public ServiceResponse GetClientCode(int vFirmnumber, string vClientid, string vOption)
        {
            ServiceResponse response = null;
            DAL.Masters.ClientInfoDAL vClientInfoDAL = null;
            ListContainer objList = null;
            List<ClientDetailsSC> mClientSC = null;

            response = null;
            vClientInfoDAL = null;

            mClientSC = null;

            objList = null;

            vClientInfoDAL = new DAL.Masters.ClientInfoDAL(CurrUserObj);
            objList = new ListContainer();

            vClientInfoDAL.GetClientCode(vFirmnumber, vClientid, vOption, delegate (DbDataReader vReader)
            {
                mClientSC = BLLHelpList.FillClient(vReader);
            });
            // When FillClient leaves the list null, nothing is serialized and the method returns a
            // null ServiceResponse, so callers of this method must handle null.
            if (mClientSC != null)
            {
                objList.AddCollection(mClientSC);
                response = BLLCompressor.Serialize(ref objList);
            }

            return response;
        }

        /// <summary>
        /// Builds the full client profile. One DAL call returns a DataSet of named tables, which
        /// become a profile, a fee-code list and a closure list, packed in that order. Period, flag
        /// and user arguments are strings passed straight to the DAL.
        /// </summary>
        public ServiceResponse GetClientInfo(int vFirmnumber, string vClientboid, string vFinancialyear, string vStartdate, string vEnddate, string vShowLdLedgerBal, string vGetfacevalue, string vcUserId)
        {
            ServiceResponse response = null;
            DAL.Masters.ClientInfoDAL vClientInfoDAL = null;
            List<FeesMainCodeSC> vFeesMainCodeSC = null;
            List<TranClosureSC> vTranClosureSC = null;
            ClientInformationSC vClientInformationSC = null;
            DataSet dsClientInfo = null;
            ListContainer objList = null;
            dsClientInfo = new DataSet();
            vClientInfoDAL = new DAL.Masters.ClientInfoDAL(CurrUserObj);

            objList = new ListContainer();

            string error = string.Empty;
            // The tables below are fetched by name. DataSet.Tables with a name that is absent
            // gives null, and only the ledger-LD table and the client-fees table are null-checked
            // by the helpers that receive them.
            dsClientInfo = vClientInfoDAL.GetClientInfo(vFirmnumber, vClientboid, vFinancialyear, vStartdate, vEnddate, vShowLdLedgerBal, vGetfacevalue, vcUserId, out error);
            // A DataSet with no tables skips all mapping, and the method then returns null instead
            // of a serialized container.
            if (dsClientInfo.Tables.Count > 0)
            {
                // The mask flag comes from the current user, so two users asking for the same
                // client can get different tax ID, email and phone values. Every table after the
                // first must hold at least one row, except the ledger-LD and signature tables.
                vClientInformationSC = FillClientInformationSC(dsClientInfo.Tables["TblClientDetail"], dsClientInfo.Tables["TblDorment"], dsClientInfo.Tables["TblLedger"], dsClientInfo.Tables["TblBillDate"], dsClientInfo.Tables["TblTranDate"], dsClientInfo.Tables["TblHoldingDate"], dsClientInfo.Tables["TblTranStDate"], dsClientInfo.Tables["BoSignature"], dsClientInfo.Tables["TblLdLedgerBal"], CurrUserObj.CISDISABLEMASK);
                vFeesMainCodeSC = FillFeesMainCodeSC(dsClientInfo.Tables["TblClientFees"]);
                // FillTranClosureSC reads Rows without a null check, so TblClosure must be in the
                // DataSet. FillFeesMainCodeSC, by contrast, returns null when TblClientFees is
                // missing.
                vTranClosureSC = FillTranClosureSC(dsClientInfo.Tables["TblClosure"]);

                // FillClientInformationSC returns null only when TblClientDetail has no rows. In
                // that case the no-data text is passed to DALException.SendMessage.
                if (vClientInformationSC == null)
                    DAL.DALException.SendMessage("No Data Found for this client ");
                // Receivers get the three collections in this order: profile, fee codes, closures.
                // Either list may be null when its table had no rows.
                objList.AddCollection(vClientInformationSC, vFeesMainCodeSC, vTranClosureSC);
                response = BLLCompressor.Serialize<ListContainer>(ref objList);
            }

            return response;
        }

        /// <summary>
        /// Returns one section of the client screen, chosen by vClientInfoType. The DAL receives
        /// the type and all the period bounds, and returns a DataSet whose tables depend on the
        /// type. Each case maps its own tables into the container, which is serialized even when
        /// the switch adds nothing.
        /// </summary>
        public ServiceResponse GetClientInfoType(ClientInfoType vClientInfoType, int vFirmnumber, string vClientBoid, string vFinancialyear, string vTranStDate, string vTranEnDate, string vFinanceStDate, string vFinanceEnDate, string vLastHoldDate, string vLastMarketDate)
        {
            ServiceResponse response = null;
            DAL.Masters.ClientInfoDAL vClientInfoDAL = null;
            DataSet dsClientInfoType = null;
            ListContainer objList = null;
            objList = new ListContainer();
            vClientInfoDAL = new DAL.Masters.ClientInfoDAL(CurrUserObj);

            // Fetched before the switch for every type, including ChequeIssue, which ignores this
            // DataSet and runs its own query.
            dsClientInfoType = vClientInfoDAL.GetClientInfoType(vClientInfoType, vFirmnumber, vClientBoid, vFinancialyear, vTranStDate, vTranEnDate, vFinanceStDate, vFinanceEnDate, vLastHoldDate, vLastMarketDate);

            switch (vClientInfoType)
            {
                case ClientInfoType.Holding:
                    List<vwRptClHoldingReportSC> vvwRptClHoldingReportSC = null;
                    // Holding, Transaction and GlobalBill reuse the mapping helpers of the report
                    // classes and read only the first table of the DataSet.
                    vvwRptClHoldingReportSC = ReportHoldingBLL.FillvwClHoldingReportSC(dsClientInfoType.Tables[0]);
                    objList.AddCollection(vvwRptClHoldingReportSC);
                    break;

                case ClientInfoType.Transaction:
                    List<vwRptTranAllSC> vvw = null;
                    // The "N" argument is passed to FillvwTranAllSC as it stands. vvw starts null
                    // and is replaced by the list that the helper returns.
                    vvw = ReportTranBLL.FillvwTranAllSC(dsClientInfoType.Tables[0], vvw, "N");
                    objList.AddCollection(vvw);
                    break;

                case ClientInfoType.GlobalBill:
                    List<vwRptGlobBillLedgerSC> vwRptGlobBillLedgerSC = null;
                    vwRptGlobBillLedgerSC = ReportGlobBillBLL.FillvwGlobBillLedgerSC(dsClientInfoType.Tables[0]);
                    objList.AddCollection(vwRptGlobBillLedgerSC);
                    break;

                case ClientInfoType.ChequeIssue:
                    // Cheque-issue rows do not come from dsClientInfoType. A separate
                    // IssueInstructionBookDAL is queried with only the firm number and BO ID, so
                    // the period arguments have no effect for this type.
                    DAL.Masters.IssueInstructionBookDAL vIssueInstructionBookDAL = null;
                    List<IssueInstructionBookSC> mIssueInstructionBookSC = null;

                    vIssueInstructionBookDAL = null;
                    mIssueInstructionBookSC = null;

                    IssueInstructionBookParam vIssueInstructionBookParam = null;

                    vIssueInstructionBookParam = new Model.Masters.IssueInstructionBookParam();
                    vIssueInstructionBookParam.infirmnumber = vFirmnumber;
                    vIssueInstructionBookParam.icclientboid = vClientBoid;

                    vIssueInstructionBookDAL = new DAL.Masters.IssueInstructionBookDAL(CurrUserObj);
                    // As in GetAllClientDet, the list is set inside the reader callback and added
                    // afterwards without a null check.
                    vIssueInstructionBookDAL.GetChqBookIssueClient(vIssueInstructionBookParam, delegate (DbDataReader vReader)
                    {
                        mIssueInstructionBookSC = IssueInstructionBookBLL.FillIssueInstructionDet(vReader);
                    });
                    objList.AddCollection(mIssueInstructionBookSC);
                    break;

                case ClientInfoType.FeeCharges:
                    List<FeeChargesDetSC> vFeeChargesDetSC = null;
                    // Fee charges, POA holders and UCC links read Tables[0]. Demat, Pledge,
                    // ExtPledge and Freeze read named tables, and a name missing from the DataSet
                    // gives a null table, on which the Fill helper throws NullReferenceException.
                    vFeeChargesDetSC = FillClientFeeDetails(dsClientInfoType.Tables[0]);
                    objList.AddCollection(vFeeChargesDetSC);
                    break;

                case ClientInfoType.BOPOAHolder:
                    List<BOPOAHolderSC> vBOPOAHolderSC = null;
                    vBOPOAHolderSC = FillBOPOAHolderSC(dsClientInfoType.Tables[0]);
                    objList.AddCollection(vBOPOAHolderSC);
                    break;

                case ClientInfoType.Demat:
                    List<DematSetupSC> vDematSetupSC = null;
                    List<DematSetupDetSC> vDematSetupDetSC = null;
                    List<DematRejectDetSC> vDematRejectDetSC = null;
                    // Three lists are added in the order setup, setup details, rejections. Each is
                    // null when its table has no rows.
                    vDematSetupSC = FillDematSetupSC(dsClientInfoType.Tables["DematSetup"]);
                    vDematSetupDetSC = FillDematSetupDet(dsClientInfoType.Tables["DematSetupDet"]);
                    vDematRejectDetSC = FillDematRejectDet(dsClientInfoType.Tables["DematRejectDet"]);

                    objList.AddCollection(vDematSetupSC, vDematSetupDetSC, vDematRejectDetSC);
                    break;

                case ClientInfoType.Pledge:
                    List<PledgeMainSC> vPledgeMainSC = null;
                    List<PledgeDetSC> vPledgeDetSC = null;
                    List<UnPledgeDetSC> vUnPledgeDetSC = null;
                    // Main, detail and unpledge rows all carry NSERIALNO, and detail and unpledge
                    // rows also carry NPLEDGESEQUENCENO. A consumer can match rows across the
                    // three lists on these values.
                    vPledgeMainSC = FillPledgeMain(dsClientInfoType.Tables["TblPledgeMain"]);
                    vPledgeDetSC = FillPledgeDet(dsClientInfoType.Tables["TblPledgeDet"]);
                    vUnPledgeDetSC = FillUnPledgeDet(dsClientInfoType.Tables["TblUnPledgeDet"]);

                    objList.AddCollection(vPledgeMainSC, vPledgeDetSC, vUnPledgeDetSC);
                    break;

                case ClientInfoType.ExtPledge:
                    List<ExtPledgeMainSC> vExtPledgeMainSC = null;
                    List<ExtPledgeDetSC> vExtPledgeDetSC = null;
                    List<ExtUnPledgeSC> vExtUnPledgeSC = null;
                    // External pledges are keyed by NTRANSACTION rather than NSERIALNO. The
                    // external unpledge list carries NPLEDGESEQUENCENO but not NTRANSACTION.
                    vExtPledgeMainSC = FillTblExtPledgeMainSC(dsClientInfoType.Tables["TblExtPledgeMain"]);
                    vExtPledgeDetSC = FillTblExtPledgeDetSC(dsClientInfoType.Tables["TblExtPledgeDet"]);
                    vExtUnPledgeSC = FillExtUnPledgeSC(dsClientInfoType.Tables["TblExtUnPledgeDet"]);

                    objList.AddCollection(vExtPledgeMainSC, vExtPledgeDetSC, vExtUnPledgeSC);
                    break;

                case ClientInfoType.Freeze:
                    List<ClFreezeSC> vClFreezeSC = null;
                    List<ClUnFreezeSC> vClUnFreezeSC = null;
                    // These two table names end in SC, unlike the other named tables, and must
                    // match the names the DAL gives its result tables.
                    vClFreezeSC = FillClFreezeSC(dsClientInfoType.Tables["TblClFreezeSC"]);
                    vClUnFreezeSC = FillClUnFreezeSC(dsClientInfoType.Tables["TblClUnFreezeSC"]);

                    objList.AddCollection(vClFreezeSC, vClUnFreezeSC);
                    break;

                case ClientInfoType.UCCClientInfo:

                    List<UCCClientInfoSC> mUCCClientInfoSC = null;

                    // UCC exchange links come from the first table. An empty table gives a null
                    // list, which is still added.
                    mUCCClientInfoSC = FillUCCClientInfoSC(dsClientInfoType.Tables[0]);

                    objList.AddCollection(mUCCClientInfoSC);
                    break;

                // Any other enum value adds nothing, and an empty container is still serialized
                // and returned.
                default:
                    break;
            }

            response = BLLCompressor.Serialize<ListContainer>(ref objList);
            return response;
        }

        /// <summary>
        /// Builds one ClientInformationSC from the first row of each table. The detail row supplies
        /// identity, addresses, nominees, guardians and bank data, and masking then runs on the
        /// text already read. The remaining tables add dormancy, ledger balances, dates and the
        /// signature image. Returns null when the detail table has no rows. Rows[0] on an empty
        /// dormancy, ledger, bill, tran, holding or period table throws IndexOutOfRangeException.
        /// </summary>
        private ClientInformationSC FillClientInformationSC(System.Data.DataTable vClientDetail, System.Data.DataTable vDorment, System.Data.DataTable vLedger, System.Data.DataTable vBillDate, System.Data.DataTable vTranDate, System.Data.DataTable vHoldingDate, System.Data.DataTable vTranStDate, System.Data.DataTable vBosignature, System.Data.DataTable vLdledger, string ISDISABLEMASK)
        {
            ClientInformationSC mClientInformationSC = null;
            // mOut, mNumber and mEmailId are reused for every masked field. Each is assigned in
            // every branch before it is written back, so no value from one field reaches another.
            string mOut = null;
            string mNumber = null;
            string mEmailId = null;
            if (vClientDetail.Rows.Count > 0)
            {
                // Only the first detail row is used; any further rows are ignored.
                System.Data.DataRow dataRow = vClientDetail.Rows[0];
                mClientInformationSC = new ClientInformationSC();
                mClientInformationSC.CCLIENTID = BLLConverter.GetString(dataRow, "CCLientboid");
                // The display name puts the BO ID in front of the name, so a BO ID "12" and a name
                // "NAME" give "12 - NAME".
                mClientInformationSC.CCLIENTNAME = BLLConverter.GetString(dataRow, "CCLientboid") + " - " + BLLConverter.GetString(dataRow, "CCLIENTNAME");
                mClientInformationSC.CDPINTERNALREFERENCENO = BLLConverter.GetString(dataRow, "CDPINTERNALREFERENCENO");
                mClientInformationSC.CCLPOAID = BLLConverter.GetString(dataRow, "CCLPOAID");
                mClientInformationSC.CDPSTATUSDESCRIPTION = BLLConverter.GetString(dataRow, "CDPSTATUSDESCRIPTION");
                mClientInformationSC.CFEESMAINCODE = BLLConverter.GetString(dataRow, "cfeesmaincode");
                mClientInformationSC.CCLIENTADDRESS1 = BLLConverter.GetString(dataRow, "CCLIENTADDRESS1");
                mClientInformationSC.CCLIENTADDRESS2 = BLLConverter.GetString(dataRow, "CCLIENTADDRESS2");
                mClientInformationSC.CCLIENTADDRESS3 = BLLConverter.GetString(dataRow, "CCLIENTADDRESS3");
                mClientInformationSC.CCLIENTCITY = BLLConverter.GetString(dataRow, "CCLIENTCITY");
                mClientInformationSC.CCLIENTSTATE = BLLConverter.GetString(dataRow, "CCLIENTSTATE");
                mClientInformationSC.CCLIENTCOUNTRY = BLLConverter.GetString(dataRow, "CCLIENTCOUNTRY");
                mClientInformationSC.CCLIENTPINCODE = BLLConverter.GetString(dataRow, "CCLIENTPINCODE");
                mClientInformationSC.CEMAILADDRESS = BLLConverter.GetString(dataRow, "CEMAILADDRESS");
                mClientInformationSC.CSECONDHOLDER = BLLConverter.GetString(dataRow, "CSECONDHOLDER");
                mClientInformationSC.CTHIRDHOLDER = BLLConverter.GetString(dataRow, "CTHIRDHOLDER");
                mClientInformationSC.CCUSTOMERSTATUS = BLLConverter.GetString(dataRow, "CCUSTOMERSTATUS");
                mClientInformationSC.CCUSTOMERSUBSTATUS = BLLConverter.GetString(dataRow, "CCUSTOMERSUBSTATUS");
                mClientInformationSC.CCUSTOMERCATEGORY = BLLConverter.GetString(dataRow, "CCUSTOMERCATEGORY");
                mClientInformationSC.CBRANCHCODE = BLLConverter.GetString(dataRow, "CBRANCHCODE");
                mClientInformationSC.CBRANCHNAME = BLLConverter.GetString(dataRow, "CBRANCHNAME");
                mClientInformationSC.CFAMILYCODE = BLLConverter.GetString(dataRow, "CFAMILYCODE");
                mClientInformationSC.CFAMILYNAME = BLLConverter.GetString(dataRow, "CFAMILYNAME");
                // Opening and closing dates use the nullable reader, so a missing date stays null
                // instead of becoming a default DateTime.
                mClientInformationSC.DACCOUNTOPENINGDATE = BLLConverter.GetNullableDateTime(dataRow, "DACCOUNTOPENINGDATE");
                mClientInformationSC.DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dataRow, "DACCOUNTCLOSINGDATE");
                mClientInformationSC.CITPANNUMBER = BLLConverter.GetString(dataRow, "CITPANNUMBER");
                mClientInformationSC.CCLIENTTELEPHONENO = BLLConverter.GetString(dataRow, "CCLIENTTELEPHONENO");
                mClientInformationSC.CLDCLIENTCODE = BLLConverter.GetString(dataRow, "CLDCLIENTCODE");
                mClientInformationSC.CFREEZACCOUNT = BLLConverter.GetString(dataRow, "CFREEZACCOUNT");
                mClientInformationSC.CFREEZEREASON = BLLConverter.GetString(dataRow, "CFREEZEREASON");
                mClientInformationSC.CDIGITAL = BLLConverter.GetString(dataRow, "CDIGITAL");

                // DPOASETUPDATE uses GetDateTime, not the nullable reader used for the other
                // dates, so a missing value becomes whatever that helper returns for a null
                // column.
                mClientInformationSC.DPOASETUPDATE = BLLConverter.GetDateTime(dataRow, "DPOASETUPDATE");
                mClientInformationSC.CPOASTATUS = BLLConverter.GetString(dataRow, "CPOASTATUS");

                // Each name is joined from three parts with single spaces, and empty parts are
                // kept. A missing middle name therefore leaves two spaces between the first and
                // last names.
                mClientInformationSC.CCLIENTNOMINEE = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "n1cnomineename"), BLLConverter.GetString(dataRow, "n1cnomineemiddlename"), BLLConverter.GetString(dataRow, "n1cnomineelastname") });
                mClientInformationSC.CCUSTOMERPRODUCTSTATUS = BLLConverter.GetString(dataRow, "CCUSTOMERPRODUCTSTATUS");
                mClientInformationSC.CPCLIENTADDRESS1 = BLLConverter.GetString(dataRow, "CPCLIENTADDRESS1");
                mClientInformationSC.CPCLIENTADDRESS2 = BLLConverter.GetString(dataRow, "CPCLIENTADDRESS2");
                mClientInformationSC.CPCLIENTADDRESS3 = BLLConverter.GetString(dataRow, "CPCLIENTADDRESS3");
                mClientInformationSC.CPCLIENTCITY = BLLConverter.GetString(dataRow, "CPCLIENTCITY");
                mClientInformationSC.CPCLIENTSTATE = BLLConverter.GetString(dataRow, "CPCLIENTSTATE");
                mClientInformationSC.CPCLIENTCOUNTRY = BLLConverter.GetString(dataRow, "CPCLIENTCOUNTRY");
                mClientInformationSC.CPCLIENTPINCODE = BLLConverter.GetString(dataRow, "CPCLIENTPINCODE");
                // Columns prefixed n1, n2 and n3 fill the first, second and third nominee fields.
                // Columns prefixed gn1 to gn3 fill the matching guardian fields. The same field
                // set repeats for each of the three.
                mClientInformationSC.CNOMINEEADDRESS1 = BLLConverter.GetString(dataRow, "n1cnomineeaddress1");
                mClientInformationSC.CNOMINEEADDRESS2 = BLLConverter.GetString(dataRow, "n1cnomineeaddress2");
                mClientInformationSC.CNOMINEEADDRESS3 = BLLConverter.GetString(dataRow, "n1cnomineeaddress3");
                mClientInformationSC.CNOMINEECITY = BLLConverter.GetString(dataRow, "n1cnomineecity");
                mClientInformationSC.CNOMINEESTATE = BLLConverter.GetString(dataRow, "n1cnomineestate");
                mClientInformationSC.CNOMINEECOUNTRY = BLLConverter.GetString(dataRow, "n1cnomineecountry");
                mClientInformationSC.CNOMINEEPIN = BLLConverter.GetString(dataRow, "n1cnomineepin");
                mClientInformationSC.DNOMINEESETUPDATE = BLLConverter.GetNullableDateTime(dataRow, "n1dnomineesetupdate");
                mClientInformationSC.DNOMINEEDOB = BLLConverter.GetNullableDateTime(dataRow, "n1dminordateofbirth");
                mClientInformationSC.CMINOR = BLLConverter.GetString(dataRow, "n1cminor");
                mClientInformationSC.CNMGUARDIAN = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "gn1cnmguardianfirstname"), BLLConverter.GetString(dataRow, "gn1cnmguardianmiddlename"), BLLConverter.GetString(dataRow, "gn1cnmguardianlastname") });
                mClientInformationSC.CNMGUARDIANADDRESS1 = BLLConverter.GetString(dataRow, "gn1cnmguardianaddress1");
                mClientInformationSC.CNMGUARDIANADDRESS2 = BLLConverter.GetString(dataRow, "gn1cnmguardianaddress2");
                mClientInformationSC.CNMGUARDIANADDRESS3 = BLLConverter.GetString(dataRow, "gn1cnmguardianaddress3");
                mClientInformationSC.CNMGUARDIANCITY = BLLConverter.GetString(dataRow, "gn1cnmguardiancity");
                mClientInformationSC.CNMGUARDIANSTATE = BLLConverter.GetString(dataRow, "gn1cnmguardianstate");
                mClientInformationSC.CNMGUARDIANCOUNTRY = BLLConverter.GetString(dataRow, "gn1cnmguardiancountry");
                mClientInformationSC.CNMGUARDIANPIN = BLLConverter.GetString(dataRow, "gn1cnmguardianpin");
                mClientInformationSC.DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dataRow, "DDATEOFBIRTH");
                // CISPOA is turned into a bool by CheckPoaID: blank or "N" gives false, and any
                // other text gives true.
                mClientInformationSC.CISPOA = CheckPoaID(BLLConverter.GetString(dataRow, "CISPOA"));
                mClientInformationSC.CBSDA = BLLConverter.GetString(dataRow, "cbsdaaccount");
                mClientInformationSC.cbackofficefreez = BLLConverter.GetString(dataRow, "cbackofficefreez");
                mClientInformationSC.cbackofffreezreason = BLLConverter.GetString(dataRow, "cbackofffreezreason");
                mClientInformationSC.CNOMINEE1EMAILID = BLLConverter.GetString(dataRow, "n1cnomineeemail");
                mClientInformationSC.CNOMINEE1PHONEIND = BLLConverter.GetString(dataRow, "n1cnomineetelind");
                mClientInformationSC.CNOMINEE1PHONENO = BLLConverter.GetString(dataRow, "n1cnomineephone");
                mClientInformationSC.CNOMINEE1UID = BLLConverter.GetString(dataRow, "n1cnomineeuid");
                mClientInformationSC.CNOMINEE1PAN = BLLConverter.GetString(dataRow, "n1cnomineepan");
                mClientInformationSC.CNOMINEE1RELATIONSHIP = BLLConverter.GetString(dataRow, "n1crelationship");
                mClientInformationSC.CNOMINEE1PERCENT = BLLConverter.GetString(dataRow, "n1nsharepercent");
                mClientInformationSC.CN1MGUARDIANPRELATIONSHIP = BLLConverter.GetString(dataRow, "gn1crelationship");
                mClientInformationSC.CN1MGUARDIANPERCENT = BLLConverter.GetString(dataRow, "gn1nsharepercent");
                mClientInformationSC.cgeneralremarks = BLLConverter.GetString(dataRow, "cgeneralremarks");
                mClientInformationSC.CUID = BLLConverter.GetString(dataRow, "cuid");
                mClientInformationSC.CCLIENTNOMINEE2 = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "n2cnomineename"), BLLConverter.GetString(dataRow, "n2cnomineemiddlename"), BLLConverter.GetString(dataRow, "n2cnomineelastname") });
                mClientInformationSC.CNOMINEE2ADDRESS1 = BLLConverter.GetString(dataRow, "n2cnomineeaddress1");
                mClientInformationSC.CNOMINEE2ADDRESS2 = BLLConverter.GetString(dataRow, "n2cnomineeaddress2");
                mClientInformationSC.CNOMINEE2ADDRESS3 = BLLConverter.GetString(dataRow, "n2cnomineeaddress3");
                mClientInformationSC.CNOMINEE2COUNTRY = BLLConverter.GetString(dataRow, "n2cnomineecountry");
                mClientInformationSC.CNOMINEE2STATE = BLLConverter.GetString(dataRow, "n2cnomineestate");
                mClientInformationSC.CNOMINEE2CITY = BLLConverter.GetString(dataRow, "n2cnomineecity");
                mClientInformationSC.CNOMINEE2PIN = BLLConverter.GetString(dataRow, "n2cnomineepin");
                mClientInformationSC.DNOMINEE2SETUPDATE = BLLConverter.GetNullableDateTime(dataRow, "n2dnomineesetupdate");
                mClientInformationSC.DNOMINEE2DOB = BLLConverter.GetNullableDateTime(dataRow, "n2dminordateofbirth");
                mClientInformationSC.CNOMINEE2MINOR = BLLConverter.GetString(dataRow, "n2cminor");
                mClientInformationSC.CNOMINEE2EMAILID = BLLConverter.GetString(dataRow, "n2cnomineeemail");
                mClientInformationSC.CNOMINEE2PHONEIND = BLLConverter.GetString(dataRow, "n2cnomineetelind");
                mClientInformationSC.CNOMINEE2PHONENO = BLLConverter.GetString(dataRow, "n2cnomineephone");
                mClientInformationSC.CNOMINEE2UID = BLLConverter.GetString(dataRow, "n2cnomineeuid");
                mClientInformationSC.CNOMINEE2PAN = BLLConverter.GetString(dataRow, "n2cnomineepan");
                mClientInformationSC.CNOMINEE2RELATIONSHIP = BLLConverter.GetString(dataRow, "n2crelationship");
                mClientInformationSC.CNOMINEE2PERCENT = BLLConverter.GetString(dataRow, "n2nsharepercent");
                mClientInformationSC.CN2MGUARDIAN = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "gn2cnmguardianfirstname"), BLLConverter.GetString(dataRow, "gn2cnmguardianmiddlename"), BLLConverter.GetString(dataRow, "gn2cnmguardianlastname") });
                mClientInformationSC.CN2MGUARDIANADDRESS1 = BLLConverter.GetString(dataRow, "gn2cnmguardianaddress1");
                mClientInformationSC.CN2MGUARDIANADDRESS2 = BLLConverter.GetString(dataRow, "gn2cnmguardianaddress2");
                mClientInformationSC.CN2MGUARDIANADDRESS3 = BLLConverter.GetString(dataRow, "gn2cnmguardianaddress3");
                mClientInformationSC.CN2MGUARDIANCOUNTRY = BLLConverter.GetString(dataRow, "gn2cnmguardiancountry");
                mClientInformationSC.CN2MGUARDIANSTATE = BLLConverter.GetString(dataRow, "gn2cnmguardianstate");
                mClientInformationSC.CN2MGUARDIANCITY = BLLConverter.GetString(dataRow, "gn2cnmguardiancity");
                mClientInformationSC.CN2MGUARDIANPIN = BLLConverter.GetString(dataRow, "gn2cnmguardianpin");
                mClientInformationSC.CN2MGUARDIANPRELATIONSHIP = BLLConverter.GetString(dataRow, "gn2crelationship");
                mClientInformationSC.CN2MGUARDIANPERCENT = BLLConverter.GetString(dataRow, "gn2nsharepercent");
                mClientInformationSC.CSHUID = BLLConverter.GetString(dataRow, "cshuid");
                mClientInformationSC.CCLIENTNOMINEE3 = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "n3cnomineename"), BLLConverter.GetString(dataRow, "n3cnomineemiddlename"), BLLConverter.GetString(dataRow, "n3cnomineelastname") });
                mClientInformationSC.CNOMINEE3ADDRESS1 = BLLConverter.GetString(dataRow, "n3cnomineeaddress1");
                mClientInformationSC.CNOMINEE3ADDRESS2 = BLLConverter.GetString(dataRow, "n3cnomineeaddress2");
                mClientInformationSC.CNOMINEE3ADDRESS3 = BLLConverter.GetString(dataRow, "n3cnomineeaddress3");
                mClientInformationSC.CNOMINEE3COUNTRY = BLLConverter.GetString(dataRow, "n3cnomineecountry");
                mClientInformationSC.CNOMINEE3STATE = BLLConverter.GetString(dataRow, "n3cnomineestate");
                mClientInformationSC.CNOMINEE3CITY = BLLConverter.GetString(dataRow, "n3cnomineecity");
                mClientInformationSC.CNOMINEE3PIN = BLLConverter.GetString(dataRow, "n3cnomineepin");
                mClientInformationSC.DNOMINEE3SETUPDATE = BLLConverter.GetNullableDateTime(dataRow, "n3dnomineesetupdate");
                mClientInformationSC.DNOMINEE3DOB = BLLConverter.GetNullableDateTime(dataRow, "n3dminordateofbirth");
                mClientInformationSC.CNOMINEE3MINOR = BLLConverter.GetString(dataRow, "n3cminor");
                mClientInformationSC.CNOMINEE3EMAILID = BLLConverter.GetString(dataRow, "n3cnomineeemail");
                mClientInformationSC.CNOMINEE3PHONEIND = BLLConverter.GetString(dataRow, "n3cnomineetelind");
                mClientInformationSC.CNOMINEE3PHONENO = BLLConverter.GetString(dataRow, "n3cnomineephone");
                mClientInformationSC.CNOMINEE3UID = BLLConverter.GetString(dataRow, "n3cnomineeuid");
                mClientInformationSC.CNOMINEE3PAN = BLLConverter.GetString(dataRow, "n3cnomineepan");
                mClientInformationSC.CNOMINEE3RELATIONSHIP = BLLConverter.GetString(dataRow, "n3crelationship");
                mClientInformationSC.CNOMINEE3PERCENT = BLLConverter.GetString(dataRow, "n3nsharepercent");
                mClientInformationSC.CN3MGUARDIAN = string.Join(" ", new string[] { BLLConverter.GetString(dataRow, "gn3cnmguardianfirstname"), BLLConverter.GetString(dataRow, "gn3cnmguardianmiddlename"), BLLConverter.GetString(dataRow, "gn3cnmguardianlastname") });
                mClientInformationSC.CN3MGUARDIANADDRESS1 = BLLConverter.GetString(dataRow, "gn3cnmguardianaddress1");
                mClientInformationSC.CN3MGUARDIANADDRESS2 = BLLConverter.GetString(dataRow, "gn3cnmguardianaddress2");
                mClientInformationSC.CN3MGUARDIANADDRESS3 = BLLConverter.GetString(dataRow, "gn3cnmguardianaddress3");
                mClientInformationSC.CN3MGUARDIANCOUNTRY = BLLConverter.GetString(dataRow, "gn3cnmguardiancountry");
                mClientInformationSC.CN3MGUARDIANSTATE = BLLConverter.GetString(dataRow, "gn3cnmguardianstate");
                mClientInformationSC.CN3MGUARDIANCITY = BLLConverter.GetString(dataRow, "gn3cnmguardiancity");
                mClientInformationSC.CN3MGUARDIANPIN = BLLConverter.GetString(dataRow, "gn3cnmguardianpin");
                mClientInformationSC.CN3MGUARDIANPRELATIONSHIP = BLLConverter.GetString(dataRow, "gn3crelationship");
                mClientInformationSC.CN3MGUARDIANPERCENT = BLLConverter.GetString(dataRow, "gn3nsharepercent");
                // NDIVIDENDBANKID is read as Int32, while the other dividend bank fields are read
                // as text.
                mClientInformationSC.NDIVIDENDBANKID = BLLConverter.GetInt32(dataRow, "NDIVIDENDBANKID");
                mClientInformationSC.CDIVIDENDBANKCODE = BLLConverter.GetString(dataRow, "CDIVIDENDBANKCODE");
                mClientInformationSC.CDIVIDENDBANKBRANCH = BLLConverter.GetString(dataRow, "CDIVIDENDBANKBRANCH");
                mClientInformationSC.CDIVIDENDBANKACNO = BLLConverter.GetString(dataRow, "CDIVIDENDBANKACNO");
                mClientInformationSC.CDIVACTYPEDESC = BLLConverter.GetString(dataRow, "CDIVACTYPEDESC");
                mClientInformationSC.CDIVBANKNAME = BLLConverter.GetString(dataRow, "CDIVBANKNAME");
                mClientInformationSC.CCLIENTGSTNO = BLLConverter.GetString(dataRow, "CCLIENTGSTNO");
                mClientInformationSC.CCLIENTSERVICESTATE = BLLConverter.GetString(dataRow, "CCLIENTSERVICESTATE");
                mClientInformationSC.CTHUID = BLLConverter.GetString(dataRow, "cthuid");
                // Masking runs unless the flag is exactly "Y". The comparison is case-sensitive,
                // so "y" or a null flag still masks. The same rules apply to the client and to
                // each of the three nominees. PAN-style IDs keep two leading and four trailing
                // characters. Emails keep at most two characters before '@' plus the whole domain.
                // Phone numbers keep their last four characters.
                if (ISDISABLEMASK != "Y")
                {
                    var pan = mClientInformationSC.CITPANNUMBER;
                    // Values of five characters or fewer are left unmasked. A ten-character value
                    // such as ABCDE1234F keeps "AB" and "234F" with four stars between them:
                    // "AB****234F".
                    if (pan.Length > 5)
                    {
                        mOut = pan.Substring(0, 2) + "".PadLeft(pan.Count() - 6, '*') + pan.Substring(pan.Length - 4);
                        mClientInformationSC.CITPANNUMBER = mOut;
                    }
                    var email = mClientInformationSC.CEMAILADDRESS;
                    // Emails of four characters or fewer are left unchanged.
                    if (email.Length > 4)
                    {
                        if (email.Contains("@"))
                        {
                            if (email.IndexOf('@') < 3)
                            {
                                mEmailId = "".PadLeft(email.IndexOf('@'), '*') + email.Substring(email.IndexOf('@'));
                                mEmailId = string.Concat(new[] { mEmailId });
                            }
                            else
                            {
                                mEmailId = email.Substring(0, 2) + "".PadLeft(email.IndexOf('@') - 2, '*') + email.Substring(email.IndexOf('@'));
                            }
                        }
                        else
                        {
                            if (email.Length > 2)
                            {
                                mEmailId = email.Substring(0, 2) + "*".PadRight(email.Length - 2);
                            }
                            else
                            {
                                mEmailId = "*".PadRight(email.Length);
                            }
                        }
                        mClientInformationSC.CEMAILADDRESS = mEmailId;
                    }
                    var telno = mClientInformationSC.CCLIENTTELEPHONENO;
                    // Phone numbers longer than four characters keep only the last four, so
                    // "9876543210" becomes "******3210".
                    if (telno.Length > 4)
                    {
                        mNumber = "".PadLeft(telno.Count() - 4, '*') + telno.Substring(telno.Length - 4);
                        mClientInformationSC.CCLIENTTELEPHONENO = mNumber;
                    }
                    // The first nominee repeats the client's PAN, email and phone rules field by
                    // field. A change to one rule has to be made in all four blocks to keep them
                    // alike.
                    var pan1 = mClientInformationSC.CNOMINEE1PAN;
                    if (pan1.Length > 5)
                    {
                        mOut = pan1.Substring(0, 2) + "".PadLeft(pan1.Count() - 6, '*') + pan1.Substring(pan1.Length - 4);
                        mClientInformationSC.CNOMINEE1PAN = mOut;
                    }
                    var email1 = mClientInformationSC.CNOMINEE1EMAILID;
                    if (email1.Length > 4)
                    {
                        if (email1.Contains("@"))
                        {
                            if (email1.IndexOf('@') < 3)
                            {
                                mEmailId = "".PadLeft(email1.IndexOf('@'), '*') + email1.Substring(email1.IndexOf('@'));
                                mEmailId = string.Concat(new[] { mEmailId });
                            }
                            else
                            {
                                mEmailId = email1.Substring(0, 2) + "".PadLeft(email1.IndexOf('@') - 2, '*') + email1.Substring(email1.IndexOf('@'));
                            }
                        }
                        else
                        {
                            if (email1.Length > 2)
                            {
                                mEmailId = email1.Substring(0, 2) + "*".PadRight(email1.Length - 2);
                            }
                            else
                            {
                                mEmailId = "*".PadRight(email1.Length);
                            }
                        }
                        mClientInformationSC.CNOMINEE1EMAILID = mEmailId;
                    }

                    var telno1 = mClientInformationSC.CNOMINEE1PHONENO;
                    if (telno1.Length > 4)
                    {
                        mNumber = "".PadLeft(telno1.Count() - 4, '*') + telno1.Substring(telno1.Length - 4);
                        mClientInformationSC.CNOMINEE1PHONENO = mNumber;
                    }
                    // The second nominee uses the same rules, writing back into the CNOMINEE2
                    // fields.
                    var pan2 = mClientInformationSC.CNOMINEE2PAN;
                    if (pan2.Length > 5)
                    {
                        mOut = pan2.Substring(0, 2) + "".PadLeft(pan2.Count() - 6, '*') + pan2.Substring(pan2.Length - 4);
                        mClientInformationSC.CNOMINEE2PAN = mOut;
                    }
                    var email2 = mClientInformationSC.CNOMINEE2EMAILID;
                    if (email2.Length > 4)
                    {
                        if (email2.Contains("@"))
                        {
                            if (email2.IndexOf('@') < 3)
                            {
                                mEmailId = "".PadLeft(email2.IndexOf('@'), '*') + email2.Substring(email2.IndexOf('@'));
                                mEmailId = string.Concat(new[] { mEmailId });
                            }
                            else
                            {
                                mEmailId = email2.Substring(0, 2) + "".PadLeft(email2.IndexOf('@') - 2, '*') + email2.Substring(email2.IndexOf('@'));
                            }
                        }
                        else
                        {
                            if (email2.Length > 2)
                            {
                                mEmailId = email2.Substring(0, 2) + "*".PadRight(email2.Length - 2);
                            }
                            else
                            {
                                mEmailId = "*".PadRight(email2.Length);
                            }
                        }
                        mClientInformationSC.CNOMINEE2EMAILID = mEmailId;
                    }
                    var telno2 = mClientInformationSC.CNOMINEE2PHONENO;
                    if (telno2.Length > 4)
                    {
                        mNumber = "".PadLeft(telno2.Count() - 4, '*') + telno2.Substring(telno2.Length - 4);
                        mClientInformationSC.CNOMINEE2PHONENO = mNumber;
                    }

                    // The third nominee uses the same rules again, writing back into the CNOMINEE3
                    // fields.
                    var pan3 = mClientInformationSC.CNOMINEE3PAN;
                    if (pan3.Length > 5)
                    {
                        mOut = pan3.Substring(0, 2) + "".PadLeft(pan3.Count() - 6, '*') + pan3.Substring(pan3.Length - 4);
                        mClientInformationSC.CNOMINEE3PAN = mOut;
                    }
                    var email3 = mClientInformationSC.CNOMINEE3EMAILID;
                    if (email3.Length > 4)
                    {
                        if (email3.Contains("@"))
                        {
                            if (email3.IndexOf('@') < 3)
                            {
                                mEmailId = "".PadLeft(email3.IndexOf('@'), '*') + email3.Substring(email3.IndexOf('@'));
                                mEmailId = string.Concat(new[] { mEmailId });
                            }
                            else
                            {
                                mEmailId = email3.Substring(0, 2) + "".PadLeft(email3.IndexOf('@') - 2, '*') + email3.Substring(email3.IndexOf('@'));
                            }
                        }
                        else
                        {
                            if (email3.Length > 2)
                            {
                                mEmailId = email3.Substring(0, 2) + "*".PadRight(email3.Length - 2);
                            }
                            else
                            {
                                mEmailId = "*".PadRight(email3.Length);
                            }
                        }
                        mClientInformationSC.CNOMINEE3EMAILID = mEmailId;
                    }
                    var telno3 = mClientInformationSC.CNOMINEE3PHONENO;
                    if (telno3.Length > 4)
                    {
                        mNumber = "".PadLeft(telno3.Count() - 4, '*') + telno3.Substring(telno3.Length - 4);
                        mClientInformationSC.CNOMINEE3PHONENO = mNumber;
                    }
                }

                // Dormancy comes from the first row of TblDorment. DDORMANTLASTTRANDATE uses the
                // non-nullable GetDateTime.
                dataRow = vDorment.Rows[0];
                mClientInformationSC.CDORMANT = BLLConverter.GetString(dataRow, "CDORMANT");
                mClientInformationSC.DDORMANTLASTTRANDATE = BLLConverter.GetDateTime(dataRow, "DDORMANTLASTTRANDATE");

                dataRow = vLedger.Rows[0];
                // NLEDGERBALAMT stays null when the column is null, and the text form is then
                // "NIL".
                mClientInformationSC.NLEDGERBALAMT = BLLConverter.GetNullableDouble(dataRow, "NLEDGERBALAMT");
                if (mClientInformationSC.NLEDGERBALAMT != null)
                {
                    // The text shows the absolute value to two decimals, then two spaces, then the
                    // profile's CDRCR value. A balance of -1234.5 gives "1234.50" followed by two
                    // spaces and CDRCR.
                    var ss = System.Math.Abs((double)mClientInformationSC.NLEDGERBALAMT);
                    mClientInformationSC.CLEDGERBALAMT = string.Format("{0}  {1}", string.Format("{0:0.00}", ss), mClientInformationSC.CDRCR);
                }
                else
                {
                    mClientInformationSC.CLEDGERBALAMT = "NIL";
                }
                // Both LD fields are cleared first. When TblLdLedgerBal is absent and vLdledger is
                // null, the profile carries null and an empty string. When the table is present
                // but its value is null, the text is "NIL" instead.
                mClientInformationSC.NLEDGERLDBALAMT = null;
                mClientInformationSC.CLEDGERLDBALAMT = string.Empty;
                if (vLdledger != null)
                {
                    // When the table exists it must hold a row. The LD balance is formatted the
                    // same way as the ledger balance, but with CLDDRCR after it.
                    dataRow = vLdledger.Rows[0];
                    mClientInformationSC.NLEDGERLDBALAMT = BLLConverter.GetNullableDouble(dataRow, "nldbal");
                    if (mClientInformationSC.NLEDGERLDBALAMT != null)
                    {
                        var ss = System.Math.Abs((double)mClientInformationSC.NLEDGERLDBALAMT);
                        mClientInformationSC.CLEDGERLDBALAMT = string.Format("{0}  {1}", string.Format("{0:0.00}", ss), mClientInformationSC.CLDDRCR);
                    }
                    else
                    {
                        mClientInformationSC.CLEDGERLDBALAMT = "NIL";
                    }
                }

                // Bill, transaction, holding and period dates each come from the first row of
                // their table, all read as nullable dates.
                dataRow = vBillDate.Rows[0];
                mClientInformationSC.DLASTBILLDATE = BLLConverter.GetNullableDateTime(dataRow, "DLASTBILLDATE");
                dataRow = vTranDate.Rows[0];
                mClientInformationSC.DLASTTRANDATE = BLLConverter.GetNullableDateTime(dataRow, "DLASTTRANDATE");
                dataRow = vHoldingDate.Rows[0];
                mClientInformationSC.DLASTHOLDDATE = BLLConverter.GetNullableDateTime(dataRow, "DLASTHOLDDATE");
                mClientInformationSC.DLASTMARKDATE = BLLConverter.GetNullableDateTime(dataRow, "DLASTMARKDATE");
                dataRow = vTranStDate.Rows[0];
                mClientInformationSC.DSTARTTRANDATE = BLLConverter.GetNullableDateTime(dataRow, "DSTARTTRANDATE");
                mClientInformationSC.DENDTRANDATE = BLLConverter.GetNullableDateTime(dataRow, "DENDTRANDATE");
                mClientInformationSC.DENDFINDATE = BLLConverter.GetNullableDateTime(dataRow, "DENDFINDATE");
                // The signature is optional: a table with no rows leaves BOSIGNATURE unset.
                // Otherwise the raw bytes are read first, then passed to ConvertToJpegByte with
                // ImageFormat.Jpeg, and the result replaces them.
                if (vBosignature.Rows.Count > 0)
                {
                    dataRow = vBosignature.Rows[0];
                    mClientInformationSC.BOSIGNATURE = BLLConverter.GetByte(dataRow, "BOSIGNATURE");
                    mClientInformationSC.BOSIGNATURE = BLLConverter.ConvertToJpegByte(mClientInformationSC.BOSIGNATURE, ImageFormat.Jpeg);
                }


                return mClientInformationSC;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the CISPOA flag to a bool. Null, empty or whitespace gives false, and exactly "N"
        /// gives false. Every other value, including "n" or "Y", gives true.
        /// </summary>
        private bool CheckPoaID(string vPOAID)
        {
            if (!string.IsNullOrWhiteSpace(vPOAID))
            {
                if (vPOAID == "N")
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the rows for the DIS zoom view of a client. The client code, the
        /// instruction-book model and vOption go to the DAL unchanged. A null or empty table sends
        /// the no-data text through DALException.SendMessage before the rows are mapped.
        /// </summary>
        public ServiceResponse GetClientInfoDISZoom(int vFirmNumber, string vClientCode, IssueInstructionBookSC vIssueInstructionBookSC, string vOption)
        {
            ServiceResponse response = null;
            DAL.Masters.ClientInfoDAL vClientInfoDAL = new DAL.Masters.ClientInfoDAL(CurrUserObj);
            // This empty list is replaced by the result of FillClInFoDISZoom, which is null for a
            // table with no rows.
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = new List<ZoomRptPoaIssueChqBookSC>();
            ListContainer objList = new ListContainer();
            DataTable dtClNo = null;

            dtClNo = vClientInfoDAL.GetClientInfoDISZoom(vFirmNumber, vClientCode, vIssueInstructionBookSC, vOption);
            if (dtClNo == null || dtClNo.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mZoomRptPoaIssueChqBookSC = FillClInFoDISZoom(dtClNo);

            // This method uses Add, while the other methods use AddCollection.
            objList.Add(mZoomRptPoaIssueChqBookSC);


            response = BLLCompressor.Serialize<ListContainer>(ref objList);
            return response;
        }

        /// <summary>
        /// Maps each row to an IssueInstructionBookSC that carries only NBOOKNUMBER. A table with
        /// no rows gives null rather than an empty list.
        /// </summary>
        private static List<IssueInstructionBookSC> FillIssueInstructionBookSC(DataTable vDataTable)
        {
            List<IssueInstructionBookSC> mIssueInstructionBookSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mIssueInstructionBookSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new IssueInstructionBookSC
            {
                NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER")
            }).ToList();
            return mIssueInstructionBookSC;
        }

        /// <summary>
        /// Like every Fill helper below, returns null for a table with zero rows and otherwise one
        /// model per row in table order. Only FillFeesMainCodeSC accepts a null table; the others
        /// read Rows directly.
        /// </summary>
        private static List<DematSetupSC> FillDematSetupSC(DataTable vDataTable)
        {
            List<DematSetupSC> mDematSetupSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // DENTRYDATE and DDISPATCHDATE use the non-nullable GetDateTime. Quantity and paid-up
            // value are read as doubles, and NDRNNUMBER as Int32.
            mDematSetupSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new DematSetupSC
            {
                DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NISINPAIDUPVAL = BLLConverter.GetDouble(dr, "NISINPAIDUPVAL"),
                CSECURITYTYPEDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                DDISPATCHDATE = BLLConverter.GetDateTime(dr, "DDISPATCHDATE"),
                CSOURCE = BLLConverter.GetString(dr, "CSOURCE")
            }).ToList();
            return mDematSetupSC;
        }

        private static List<DematSetupDetSC> FillDematSetupDet(DataTable vDataTable)
        {
            List<DematSetupDetSC> mDematSetupDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // CDRFNUMBER also appears in setup and reject rows, so the three demat lists can be
            // matched on it. Distinctive numbers are read as Int32.
            mDematSetupDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new DematSetupDetSC
             {
                 CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                 NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                 NDEMATACCEPTEDQTY = BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                 CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                 CCERTIFICATENUMBER = BLLConverter.GetString(dr, "CCERTIFICATENUMBER"),
                 NSTARTDISTINCTIVENO = BLLConverter.GetInt32(dr, "NSTARTDISTINCTIVENO"),
                 NENDDISTINCTIVENO = BLLConverter.GetInt32(dr, "NENDDISTINCTIVENO")
             }).ToList();
            return mDematSetupDetSC;
        }

        private static List<DematRejectDetSC> FillDematRejectDet(DataTable vDataTable)
        {
            List<DematRejectDetSC> mDematRejectDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // The requested quantity is read as Int32, while accepted and rejected quantities are
            // read as doubles. Each row also carries its own CCLIENTBOID.
            mDematRejectDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new DematRejectDetSC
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
                NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE")
            }).ToList();
            return mDematRejectDetSC;
        }

        private static List<PledgeMainSC> FillPledgeMain(DataTable vDataTable)
        {
            List<PledgeMainSC> mPledgeMainSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // NSERIALNO is read as Int64. DPLEDGEEXPDATE uses the non-nullable GetDateTime, like
            // the other two dates.
            mPledgeMainSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new PledgeMainSC
            {
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE")
            }).ToList();
            return mPledgeMainSC;
        }

        private static List<PledgeDetSC> FillPledgeDet(DataTable vDataTable)
        {
            List<PledgeDetSC> mPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // Detail rows carry NSERIALNO and NPLEDGESEQUENCENO, which tie them to the main pledge
            // rows. Quantity and value are doubles.
            mPledgeDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new PledgeDetSC
            {
                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME")
            }).ToList();
            return mPledgeDetSC;
        }

        private static List<UnPledgeDetSC> FillUnPledgeDet(DataTable vDataTable)
        {
            List<UnPledgeDetSC> mUnPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // Unpledge rows repeat the detail fields and add their own DTRANSACTIONDATE.
            mUnPledgeDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new UnPledgeDetSC
            {
                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME")
            }).ToList();
            return mUnPledgeDetSC;
        }

        private static List<ExtPledgeMainSC> FillTblExtPledgeMainSC(DataTable vDataTable)
        {
            List<ExtPledgeMainSC> mExtPledgeMainSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // External pledges carry NTRANSACTION as Int32 in place of the Int64 NSERIALNO used by
            // FillPledgeMain.
            mExtPledgeMainSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExtPledgeMainSC
            {
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE")
            }).ToList();
            return mExtPledgeMainSC;
        }

        private static List<ExtPledgeDetSC> FillTblExtPledgeDetSC(DataTable vDataTable)
        {
            List<ExtPledgeDetSC> mExtPledgeDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // Detail rows share NTRANSACTION with the external main rows.
            mExtPledgeDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExtPledgeDetSC
            {
                NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME")
            }).ToList();
            return mExtPledgeDetSC;
        }

        private static List<ExtUnPledgeSC> FillExtUnPledgeSC(DataTable vDataTable)
        {
            List<ExtUnPledgeSC> mExtUnPledgeSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // The value comes from NUNPLEDGEVALUE and the date from DDATEOFUNPLEDGE, not from
            // DTRANSACTIONDATE as in FillUnPledgeDet.
            mExtUnPledgeSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExtUnPledgeSC
            {
                DDATEOFUNPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFUNPLEDGE"),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NUNPLEDGEVALUE = BLLConverter.GetDouble(dr, "NUNPLEDGEVALUE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME")
            }).ToList();
            return mExtUnPledgeSC;
        }

        /// <summary>
        /// Feeds the closure list in GetClientInfo, which passes TblClosure directly, so that table
        /// must exist. NQUANTITY is Int32 here, unlike the double quantities in the other helpers.
        /// </summary>
        private static List<TranClosureSC> FillTranClosureSC(DataTable vDataTable)
        {
            List<TranClosureSC> mTranClosureSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mTranClosureSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new TranClosureSC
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
        /// From and to dates are returned as formatted text, and DLASTMODIFIEDDATE is taken as a
        /// string. Amounts, limits and free instructions stay nullable doubles, so a blank rate is
        /// null rather than zero. The fee description comes from the DPFEES column.
        /// </summary>
        private static List<FeeChargesDetSC> FillClientFeeDetails(DataTable vDataTable)
        {
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mFeeChargesDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new FeeChargesDetSC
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
        /// Also accepts a null table, so a DataSet without TblClientFees gives a null fee-code list
        /// instead of an exception.
        /// </summary>
        private static List<FeesMainCodeSC> FillFeesMainCodeSC(DataTable vDataTable)
        {
            List<FeesMainCodeSC> vFeesMainCodeSC = null;
            if (vDataTable == null)
                return null;

            if (vDataTable.Rows.Count == 0)
                return null;

            vFeesMainCodeSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new FeesMainCodeSC
            {
                CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE"),
                DTODATE = BLLConverter.GetDateTime(dr, "DTODATE")
            }).ToList();
            return vFeesMainCodeSC;
        }

        /// <summary>
        /// DEFFECTIVEENDDATE is nullable, while the setup and effective-from dates are not. NHOLDER
        /// is Int32.
        /// </summary>
        private static List<BOPOAHolderSC> FillBOPOAHolderSC(DataTable vDataTable)
        {
            List<BOPOAHolderSC> mBOPOAHolderSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mBOPOAHolderSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new BOPOAHolderSC
            {
                NHOLDER = BLLConverter.GetInt32(dr, "NHOLDER"),
                CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE"),
                DEFFECTIVEFROMDATE = BLLConverter.GetDateTime(dr, "DEFFECTIVEFROMDATE"),
                DEFFECTIVEENDDATE = BLLConverter.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                CGPABPAFLAG = BLLConverter.GetString(dr, "CGPABPAFLAG"),
                CPOASTATUS = BLLConverter.GetString(dr, "CPOASTATUS"),
                CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                CPOATOOPERATEACCOUNT = BLLConverter.GetString(dr, "CPOATOOPERATEACCOUNT")
            }).ToList();
            return mBOPOAHolderSC;
        }

        private static List<ClFreezeSC> FillClFreezeSC(DataTable vDataTable)
        {
            List<ClFreezeSC> mClFreezeSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // The NFREEZEREACONCODE property is filled from the NFREEZEREASONCODE column. When
            // changing the query, match on the column name. The expiry date uses the non-nullable
            // GetDateTime.
            mClFreezeSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClFreezeSC
            {
                CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                NFREEZEID = BLLConverter.GetInt64(dr, "NFREEZEID"),
                DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                DFREEZEACTDATE = BLLConverter.GetDateTime(dr, "DFREEZEACTDATE"),
                NFREEZEREACONCODE = BLLConverter.GetInt32(dr, "NFREEZEREASONCODE"),
                CFREEZEINITIATEDBY = BLLConverter.GetString(dr, "CFREEZEINITIATEDBY"),
                DEXPIRYDATE = BLLConverter.GetDateTime(dr, "DEXPIRYDATE"),
                CFREEZESTATUS = BLLConverter.GetString(dr, "CFREEZESTATUS"),
                CFREEZEACTTYPE = BLLConverter.GetString(dr, "CFREEZEACTTYPE"),
                CFREEZEREASONDESC = BLLConverter.GetString(dr, "CFREEZEREASONDESC"),
                CFREEZESUBOPTION = BLLConverter.GetString(dr, "CFREEZESUBOPTION"),
                COPERATOR = BLLConverter.GetString(dr, "COPERATOR")
            }).ToList();
            return mClFreezeSC;
        }

        private static List<ClUnFreezeSC> FillClUnFreezeSC(DataTable vDataTable)
        {
            List<ClUnFreezeSC> mClUnFreezeSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // Unfreeze rows share CFREEZEINTREFNO and NFREEZEID with freeze rows, so the two lists
            // can be matched.
            mClUnFreezeSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClUnFreezeSC
            {
                CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                NFREEZEID = BLLConverter.GetInt64(dr, "NFREEZEID"),
                DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                DUNFREEZEDATE = BLLConverter.GetDateTime(dr, "DUNFREEZEDATE"),
                COPERATOR = BLLConverter.GetString(dr, "COPERATOR")
            }).ToList();
            return mClUnFreezeSC;
        }

        private static List<ZoomRptPoaIssueChqBookSC> FillClInFoDISZoom(DataTable mDataTable)
        {
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // CSERIALNO is read with GetStringWithoutTrim, where every other text field uses
            // GetString. The ISINNAME and INSTRUCTIONTYPE columns have no C prefix, unlike the
            // properties they fill. NQUANTITY is a double here but Int32 in FillTranClosureSC.
            mZoomRptPoaIssueChqBookSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ZoomRptPoaIssueChqBookSC
            {
                CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINNAME = BLLConverter.GetString(dr, "ISINNAME"),
                CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "INSTRUCTIONTYPE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY")
            }).ToList();
            return mZoomRptPoaIssueChqBookSC;
        }

        private static List<UCCClientInfoSC> FillUCCClientInfoSC(DataTable vDataTable)
        {
            List<UCCClientInfoSC> mUCCClientInfoSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // NCONSENTFLAG and NEXCHANGEID are read as Int32, and the UCC, segment, CM, TM and
            // link-status fields as text.
            mUCCClientInfoSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new UCCClientInfoSC
            {
                NCONSENTFLAG = BLLConverter.GetInt32(dr, "NCONSENTFLAG"),
                NEXCHANGEID = BLLConverter.GetInt32(dr, "NEXCHANGEID"),
                CUCC = BLLConverter.GetString(dr, "CUCC"),
                CSEGMENTCODE = BLLConverter.GetString(dr, "CSEGMENTCODE"),
                CCMID = BLLConverter.GetString(dr, "CCMID"),
                CTMID = BLLConverter.GetString(dr, "CTMID"),
                CLINKSTATUS = BLLConverter.GetString(dr, "CLINKSTATUS")
            }).ToList();
            return mUCCClientInfoSC;
        }
        #endregion --- Methods -------
    }
}
