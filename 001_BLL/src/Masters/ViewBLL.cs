/*
 * Loads one of five read-only reference lists, chosen by a ViewType value: exchanges, banks,
 * settlement calendar entries, depository participants or clearing members. GetViewDetails stores
 * the requested type in CurrViewType and asks ViewDAL to run the matching query. The DAL's
 * callback switches on that type to pick the Fill method that maps the reader's rows into typed
 * records. A second switch on the same type puts the single filled list into a ListContainer,
 * which BLLCompressor turns into the returned ServiceResponse. Each Fill method returns null for
 * an empty result set and renames database columns to model properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Masters;
using Model.Masters.View;

using BLL;

namespace BLL.Masters
{
    /// <summary>
    /// ViewBLL Class
    /// </summary>
    public class ViewBLL
    {
        #region Private Members

        /// <summary>
        /// User context given to the constructor and passed to the ViewDAL created for each
        /// request.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Param Constructor.
        /// </summary>
        /// <param name="vCurrUserObj">vCurrUserObj</param>
        public ViewBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// View Master Type.
        /// </summary>
        public ViewType CurrViewType { get; set; }



        #endregion

        #region Public Methods

        /// <summary>
        /// GetViewDetails for the given View Type.
        /// </summary>
        /// <param name="vViewType">View Type</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetViewDetails(ViewType vViewType)
        {
            ViewDAL mViewDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = null;
            List<ExchangeInformationMasterSC> mExchangeInformationMasterSC = null;
            List<BankViewMasterSC> mBankViewMasterSC = null;
            List<SettlementMasterSC> mSettlementMasterSC = null;
            List<DPInformationMasterSC> mDPInformationMasterSC = null;
            List<CMMasterSC> mCMDetailsSC = null;

            // This must be assigned before the DAL call, because both the callback and the second
            // switch read the property, not the parameter.
            CurrViewType = vViewType;
            mViewDAL = null;
            mServiceResponse = null;
            mContainer = new ListContainer();

            mViewDAL = new ViewDAL(CurrUserObj);
            // The DAL gets the view type to pick its query and calls this delegate with the
            // reader; only the list for the current type is filled.
            mViewDAL.GetViewDetails(CurrViewType,delegate(DbDataReader vReader)
            {
                // A ViewType value outside these five cases fills nothing, and the reader is left
                // unread.
                switch (CurrViewType)
                {
                    case ViewType.ExchangeView:
                        mExchangeInformationMasterSC = BLL.Masters.ViewBLL.FillExchangeDetails(vReader);
                        break;
                    case ViewType.BankView:
                        mBankViewMasterSC = BLL.Masters.ViewBLL.FillBankDetails(vReader);
                        break;
                    case ViewType.SettlementCalendarView:
                        mSettlementMasterSC = BLL.Masters.ViewBLL.FillSettlementDetails(vReader);
                        break;
                    case ViewType.DPInformationView:
                        mDPInformationMasterSC = BLL.Masters.ViewBLL.FillDPMasterDetails(vReader);
                        break;
                    case ViewType.CMDetailsView:
                        mCMDetailsSC = BLL.Masters.ViewBLL.FillCMDetails(vReader);
                        break;
                }
            });

            // Only the list for the requested type is added, so the container always holds at most
            // one entry. That entry is null when the result set had no rows, and for any other
            // type the container stays empty.
            switch (CurrViewType)
            {
                case ViewType.ExchangeView:
                    mContainer.AddCollection(new object[] { mExchangeInformationMasterSC });
                    break;
                case ViewType.BankView:
                    mContainer.AddCollection(new object[] { mBankViewMasterSC });
                    break;
                case ViewType.SettlementCalendarView:
                    mContainer.AddCollection(new object[] { mSettlementMasterSC });
                    break;
                case ViewType.DPInformationView:
                    mContainer.AddCollection(new object[] { mDPInformationMasterSC });
                    break;
                case ViewType.CMDetailsView:
                    mContainer.AddCollection(new object[] { mCMDetailsSC });
                    break;
            }

            // The container is passed by reference; the resulting ServiceResponse is returned as
            // is.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mServiceResponse;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Maps exchange rows into ExchangeInformationMasterSC records; several properties take
        /// differently named columns, for example ID from NEXCHANGEID and CName from CEXCHANGENAME.
        /// </summary>
        public static List<ExchangeInformationMasterSC> FillExchangeDetails(DbDataReader vDbDataReader)
        {
            List<ExchangeInformationMasterSC> mExchangeSC = null;
            // No rows gives null, not an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList reads every row now, while the reader is still open inside the DAL's
                // callback.
                mExchangeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new ExchangeInformationMasterSC()
                               {
                                   ID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                                   NClearingHouseID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                                   CName = ReaderHelper.GetString(dr, "CEXCHANGENAME"),
                                   CLINE1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                                   CLINE2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                                   CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                   CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                   CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                   CPIN = ReaderHelper.GetString(dr, "CZIPCODE"),
                                   CTEL1 = ReaderHelper.GetString(dr, "CTELEPHONE1"),
                                   CTEL2 = ReaderHelper.GetString(dr, "CTELEPHONE2"),
                                   CFAX = ReaderHelper.GetString(dr, "CFAX"),
                                   CEMAIL = ReaderHelper.GetString(dr, "CEMAIL"),
                                   CContactName = ReaderHelper.GetString(dr, "CCONTACTNAME"),
                                   CClearingHouseName = ReaderHelper.GetString(dr, "CCLEARINGHOUSEDESCRIPTION"),
                               }).ToList();
                return mExchangeSC;
            }
        }

        /// <summary>
        /// Maps bank rows, whose columns all carry a CDPBANK prefix (apart from NDPBANKID and
        /// CDPBRANCH), into BankViewMasterSC records; returns null when there are no rows.
        /// </summary>
        public static List<BankViewMasterSC> FillBankDetails(DbDataReader vDbDataReader)
        {
            List<BankViewMasterSC> mBankDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mBankDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new BankViewMasterSC()
                                  {
                                      // NBANKID comes from NDPBANKID. CIFSC is filled from the
                                      // CDPBRANCH column, and CMICRCODE from CDPBANKMICRCODE.
                                      NBANKID = ReaderHelper.GetInt32(dr, "NDPBANKID"),
                                      CMICRCODE = ReaderHelper.GetString(dr, "CDPBANKMICRCODE"),
                                      CIFSC = ReaderHelper.GetString(dr, "CDPBRANCH"),
                                      CBANKNAME = ReaderHelper.GetString(dr, "CDPBANKNAME"),
                                      CLINE1 = ReaderHelper.GetString(dr, "CDPBANKADDRESS1"),
                                      CLINE2 = ReaderHelper.GetString(dr, "CDPBANKADDRESS2"),
                                      CLINE3 = ReaderHelper.GetString(dr, "CDPBANKADDRESS3"),
                                      CCITY = ReaderHelper.GetString(dr, "CDPBANKCITY"),
                                      CSTATE = ReaderHelper.GetString(dr, "CDPBANKSTATE"),
                                      CCOUNTRY = ReaderHelper.GetString(dr, "CDPBANKCOUNTRY"),
                                      CPIN = ReaderHelper.GetString(dr, "CDPBANKZIP"),
                                      CTEL1 = ReaderHelper.GetString(dr, "CDPBANKPHONE1"),
                                      CTEL2 = ReaderHelper.GetString(dr, "CDPBANKPHONE2"),
                                      CFAX = ReaderHelper.GetString(dr, "CDPBANKFAX"),
                                      CEMAIL = ReaderHelper.GetString(dr, "CDPBANKEMAIL"),
                                      CNAME = ReaderHelper.GetString(dr, "CDPBANKCONTACTPERSONNAME"),
                                      CDESIGNATION = ReaderHelper.GetString(dr, "CDPBANKCONTACTPERSONDESG")
                                  }).ToList();
                return mBankDetailsSC;
            }
        }

        /// <summary>
        /// Maps settlement calendar rows into SettlementMasterSC records. The five date columns are
        /// turned into text here rather than passed on as DateTime values; returns null when there
        /// are no rows.
        /// </summary>
        public static List<SettlementMasterSC> FillSettlementDetails(DbDataReader vDbDataReader)
        {
            List<SettlementMasterSC> mSettlementSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mSettlementSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new SettlementMasterSC
                                 {
                                     // NCLHSID is filled from the NCHID column.
                                     NCLHSID = ReaderHelper.GetInt32(dr, "NCHID"),
                                     NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                                     CSETTLEMENTID = ReaderHelper.GetString(dr, "CSETTLEMENTID"),
                                     NSETTLEMENTTYPE = ReaderHelper.GetInt32(dr, "NSETTLEMENTTYPE"),
                                     CSTART = ReaderHelper.GetDateTime(dr, "DSETTLEMENTSTARTDATE").ToString("dd/MM/yyyy"),
                                     CEARMARK = ReaderHelper.GetDateTime(dr, "DEARMARKDATE").ToString("dd/MM/yyyy"),
                                     CSETTLEMENT = ReaderHelper.GetDateTime(dr, "DSETTLEMENTDATE").ToString("dd/MM/yyyy"),
                                     CSTARTTRADE = ReaderHelper.GetDateTime(dr, "DSTARTTRADEDATE").ToString("dd/MM/yyyy"),
                                     CENDTRADE = ReaderHelper.GetDateTime(dr, "DENDTRADEDATE").ToString("dd/MM/yyyy"),
                                     NRECORDCOUNT = ReaderHelper.GetInt32(dr, "NAUCSETIDRECCOUNT"),
                                     CSETTID = ReaderHelper.GetString(dr, "CAUCSETID")
                                 }).ToList();
                return mSettlementSC;
            }
        }

        /// <summary>
        /// Maps clearing member rows into CMMasterSC records; returns null when there are no rows.
        /// </summary>
        public static List<CMMasterSC> FillCMDetails(DbDataReader vDbDataReader)
        {
            List<CMMasterSC> mCMSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mCMSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                         select new CMMasterSC()
                         {
                             // NCLHSID comes from NCLEARINGHOUSEID, and NEXID below from
                             // NEXCHANGEID; all the account columns are read as strings.
                             NCLHSID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                             CCISAAC = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                             CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                             CEARLYPAYINAC = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                             COPTSETTLEMENTPOCKET = ReaderHelper.GetString(dr, "COPTFORSETTPOCKET"),
                             CPRINCIPLEAC = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                             CUNIFIEDAC = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                             CCMID = ReaderHelper.GetString(dr, "CCMID"),
                             NEXID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                             CTRADEID = ReaderHelper.GetString(dr, "CTRADEID"),
                             CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                             CCITY = ReaderHelper.GetString(dr, "CCITY"),
                             CLINE1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                             CLINE2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                             CLINE3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                             CPIN = ReaderHelper.GetString(dr, "CPIN"),
                             CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                         }).ToList();
                return mCMSC;
            }
        }

        /// <summary>
        /// Maps depository participant rows into DPInformationMasterSC records; returns null when
        /// there are no rows.
        /// </summary>
        public static List<DPInformationMasterSC> FillDPMasterDetails(DbDataReader vDbDataReader)
        {
            List<DPInformationMasterSC> mDPInformationMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mDPInformationMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new DPInformationMasterSC
                                          {
                        // Most address and contact columns carry a CDP prefix that the model
                        // properties drop, for example CPIN from CDPZIP and CTEL1 from CDPPHONE1.
                        CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                        CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                        CDPSEBIREGISTRATIONNIMBER = ReaderHelper.GetString(dr, "CSEBIREGISTRATIONNUMBER"),
                        CDPSTATUS = ReaderHelper.GetString(dr, "CDPSTATUS"),
                        CDPSUSPENSIONDATE = ReaderHelper.GetString(dr, "DDPSUSPENSIONDATE"),
                        CBANKID = ReaderHelper.GetString(dr, "CBANKID"),
                        CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                        CCOUNTRY = ReaderHelper.GetString(dr, "CDPCOUNTRY"),
                        CCITY = ReaderHelper.GetString(dr, "CDPCITY"),
                        CEMAIL = ReaderHelper.GetString(dr, "CDPEMAIL"),
                        CFAX = ReaderHelper.GetString(dr, "CDPFAX"),
                        CLINE1 = ReaderHelper.GetString(dr, "CDPADDRESS1"),
                        CLINE2 = ReaderHelper.GetString(dr, "CDPADDRESS2"),
                        CLINE3 = ReaderHelper.GetString(dr, "CDPADDRESS3"),
                        CPIN = ReaderHelper.GetString(dr, "CDPZIP"),
                        CSTATE = ReaderHelper.GetString(dr, "CDPSTATE"),
                        CTEL1 = ReaderHelper.GetString(dr, "CDPPHONE1"),
                        CTEL2 = ReaderHelper.GetString(dr, "CDPPHONE2"),
                        NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                        NDPACCOUNTCURRENCY = ReaderHelper.GetInt32(dr, "NDPACCOUNTCURRENCY"),
                        NCHID = ReaderHelper.GetInt32(dr, "NCHID")

                                          }).ToList();
                return mDPInformationMasterSC;
            }
        }

        #endregion

    }
}
