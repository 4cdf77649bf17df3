/*
 * Loads one of five master listings (exchange, bank, settlement, DP or clearing member), chosen by
 * a ViewType, and returns it serialized. GetViewDetails stores the type in CurrViewType and asks
 * ViewDAL to run the query. It receives the open reader in a callback, where a switch on that type
 * calls the matching Fill method. A second switch after the call adds the one populated list to a
 * ListContainer, which BLLCompressor turns into a ServiceResponse. The Fill methods are public and
 * static, map each reader row to a model object by column name, and return null when the reader
 * has no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using DAL.Masters;
using static DAL.DALBase;

namespace BLL.Masters
{
    public class ViewBLL
    {
        /// <summary>
        /// The user supplied at construction, passed on to the ViewDAL.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public ViewBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Set at the start of GetViewDetails and read both inside the reader callback and in the
        /// switch after it, so both steps act on the same view type.
        /// </summary>
        public BelmeRa.Model.ViewType CurrViewType { get; set; }
        public ServiceResponse GetViewDetails(BelmeRa.Model.ViewType vViewType)
        {


            List<ExchangeInformationMasterSC> mExchangeInformationMasterSC = null;
            List<BankViewMasterSC> mBankViewMasterSC = null;
            List<SettlementMasterSC> mSettlementMasterSC = null;
            List<DPInformationMasterSC> mDPInformationMasterSC = null;
            List<CMMasterSC> mCMDetailsSC = null;
            ViewDAL mViewDAL = null;
            CurrViewType = vViewType;
            ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();

            mViewDAL = new ViewDAL(CurrUserObj);
            // The rows are mapped inside this callback because that is where the reader is
            // available. Only the list for the requested type is assigned; the other four stay
            // null.
            mViewDAL.GetViewDetails(CurrViewType, (DbDataReader vReader) =>
            {
                switch (CurrViewType)
                {
                    case BelmeRa.Model.ViewType.ExchangeInformationMaster:
                        {
                            mExchangeInformationMasterSC = FillExchangeDetails(vReader);
                            break;
                        }
                    case BelmeRa.Model.ViewType.BankInformationMaster:
                        {
                            mBankViewMasterSC = FillBankDetails(vReader);
                            break;
                        }
                    case BelmeRa.Model.ViewType.SettlementInformationMaster:
                        {
                            mSettlementMasterSC = FillSettlementDetails(vReader);
                            break;
                        }
                    case BelmeRa.Model.ViewType.DPInformationMaster:
                        {
                            mDPInformationMasterSC = FillDPMasterDetails(vReader);
                            break;
                        }
                    case BelmeRa.Model.ViewType.CMInformationMaster:
                        {
                            mCMDetailsSC = FillCMDetails(vReader);
                            break;
                        }

                }

            });

            // Adds only the list that matches the type. A ViewType outside these five cases adds
            // nothing, so an empty container is serialized. If the Fill method found no rows, its
            // list is still null, and that null is what is passed to AddCollection.
            switch (CurrViewType)
            {
                case BelmeRa.Model.ViewType.ExchangeInformationMaster:
                    {
                        mListContainer.AddCollection(mExchangeInformationMasterSC);
                        break;
                    }
                case BelmeRa.Model.ViewType.BankInformationMaster:
                    {
                        mListContainer.AddCollection(mBankViewMasterSC);
                        break;
                    }
                case BelmeRa.Model.ViewType.SettlementInformationMaster:
                    {
                        mListContainer.AddCollection(mSettlementMasterSC);
                        break;
                    }
                case BelmeRa.Model.ViewType.DPInformationMaster:
                    {
                        mListContainer.AddCollection(mDPInformationMasterSC);
                        break;
                    }
                case BelmeRa.Model.ViewType.CMInformationMaster:
                    {
                        mListContainer.AddCollection(mCMDetailsSC);
                        break;
                    }

            }
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public static List<ExchangeInformationMasterSC> FillExchangeDetails(DbDataReader vDbDataReader)
        {
            List<ExchangeInformationMasterSC> mExchangeInformationMasterSC = null;
            // HasRows is checked first, so an empty result yields null instead of an empty list,
            // and callers must allow for null.
            if (!vDbDataReader.HasRows) return null;

            // Enumerating the reader yields one DbDataRecord per row. ToList reads them all at
            // once, while the reader is still open inside the DAL callback. Column names differ
            // from property names; for example, CZIPCODE goes into CPIN and
            // CCLEARINGHOUSEDESCRIPTION goes into CClearingHouseName.
            mExchangeInformationMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ExchangeInformationMasterSC
            {
                ID = dr.GetInt32("NEXCHANGEID"),
                NClearingHouseID = dr.GetInt32("NCLEARINGHOUSEID"),
                CName = dr.GetString("CEXCHANGENAME"),
                CLINE1 = dr.GetString("CADDRESS1"),
                CLINE2 = dr.GetString("CADDRESS2"),
                CCITY = dr.GetString("CCITY"),
                CSTATE = dr.GetString("CSTATE"),
                CCOUNTRY = dr.GetString("CCOUNTRY"),
                CPIN = dr.GetString("CZIPCODE"),
                CTEL1 = dr.GetString("CTELEPHONE1"),
                CTEL2 = dr.GetString("CTELEPHONE2"),
                CFAX = dr.GetString("CFAX"),
                CEMAIL = dr.GetString("CEMAIL"),
                CContactName = dr.GetString("CCONTACTNAME"),
                CClearingHouseName = dr.GetString("CCLEARINGHOUSEDESCRIPTION")
            }).ToList();
            return mExchangeInformationMasterSC;
        }

        public static List<BankViewMasterSC> FillBankDetails(DbDataReader vDbDataReader)
        {
            List<BankViewMasterSC> mBankViewMasterSC = null;
            // Same empty-reader rule as the other Fill methods: no rows gives null.
            if (!vDbDataReader.HasRows) return null;

            // CIFSC is taken from the CDPBRANCH column and CNAME from the contact person name
            // column. The bank id comes from NDPBANKID as an Int32.
            mBankViewMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BankViewMasterSC
            {
                NBANKID = dr.GetInt32("NDPBANKID"),
                CMICRCODE = dr.GetString("CDPBANKMICRCODE"),
                CIFSC = dr.GetString("CDPBRANCH"),
                CBANKNAME = dr.GetString("CDPBANKNAME"),
                CLINE1 = dr.GetString("CDPBANKADDRESS1"),
                CLINE2 = dr.GetString("CDPBANKADDRESS2"),
                CLINE3 = dr.GetString("CDPBANKADDRESS3"),
                CCITY = dr.GetString("CDPBANKCITY"),
                CSTATE = dr.GetString("CDPBANKSTATE"),
                CCOUNTRY = dr.GetString("CDPBANKCOUNTRY"),
                CPIN = dr.GetString("CDPBANKZIP"),
                CTEL1 = dr.GetString("CDPBANKPHONE1"),
                CTEL2 = dr.GetString("CDPBANKPHONE2"),
                CFAX = dr.GetString("CDPBANKFAX"),
                CEMAIL = dr.GetString("CDPBANKEMAIL"),
                CNAME = dr.GetString("CDPBANKCONTACTPERSONNAME"),
                CDESIGNATION = dr.GetString("CDPBANKCONTACTPERSONDESG")

            }).ToList();
            return mBankViewMasterSC;
        }

        public static List<SettlementMasterSC> FillSettlementDetails(DbDataReader vDbDataReader)
        {

            List<SettlementMasterSC> mSettlementMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // The five dates become strings with the custom pattern dd/MM/yyyy. The '/' in that
            // pattern stands for the current culture's date separator, so 5 March 2024 becomes
            // 05/03/2024 only when that separator is a slash. The record count and the CAUCSETID
            // value are copied as they are.
            mSettlementMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SettlementMasterSC
            {
                NCLHSID = dr.GetInt32("NCHID"),
                CEXCHANGEID = dr.GetString("CEXCHANGEID"),
                CSETTLEMENTID = dr.GetString("CSETTLEMENTID"),
                NSETTLEMENTTYPE = dr.GetInt32("NSETTLEMENTTYPE"),
                CSTART = dr.GetDateTime("DSETTLEMENTSTARTDATE").ToString("dd/MM/yyyy"),
                CEARMARK = dr.GetDateTime("DEARMARKDATE").ToString("dd/MM/yyyy"),
                CSETTLEMENT = dr.GetDateTime("DSETTLEMENTDATE").ToString("dd/MM/yyyy"),
                CSTARTTRADE = dr.GetDateTime("DSTARTTRADEDATE").ToString("dd/MM/yyyy"),
                CENDTRADE = dr.GetDateTime("DENDTRADEDATE").ToString("dd/MM/yyyy"),
                NRECORDCOUNT = dr.GetInt32("NAUCSETIDRECCOUNT"),
                CSETTID = dr.GetString("CAUCSETID")

            }).ToList();
            return mSettlementMasterSC;
        }

        public static List<CMMasterSC> FillCMDetails(DbDataReader vDbDataReader)
        {
            List<CMMasterSC> mCMMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // Maps clearing-member rows. The clearing house and exchange ids are read as Int32,
            // and the account fields such as CCISAACCOUNT, CEARLYPAYINACCOUNT and
            // CUNIFIEDSETTACCOUNT are read as strings.
            mCMMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CMMasterSC
            {
                NCLHSID = dr.GetInt32("NCLEARINGHOUSEID"),
                CCISAAC = dr.GetString("CCISAACCOUNT"),
                CCMNAME = dr.GetString("CCMNAME"),
                CCOUNTRY = dr.GetString("CCOUNTRY"),
                CEARLYPAYINAC = dr.GetString("CEARLYPAYINACCOUNT"),
                COPTSETTLEMENTPOCKET = dr.GetString("COPTFORSETTPOCKET"),
                CPRINCIPLEAC = dr.GetString("CMPRINCIPLEACCOUNT"),
                CUNIFIEDAC = dr.GetString("CUNIFIEDSETTACCOUNT"),
                CCITY = dr.GetString("CCITY"),
                CLINE1 = dr.GetString("CADDRESS1"),
                CLINE2 = dr.GetString("CADDRESS2"),
                CLINE3 = dr.GetString("CADDRESS3"),
                CPIN = dr.GetString("CPIN"),
                CSTATE = dr.GetString("CSTATE"),
                CCMID = dr.GetString("CCMID"),
                NEXID = dr.GetInt32("NEXCHANGEID"),
                CTRADEID = dr.GetString("CTRADEID"),
            }).ToList();
            return mCMMasterSC;
        }

        public static List<DPInformationMasterSC> FillDPMasterDetails(DbDataReader vDbDataReader)
        {
            List<DPInformationMasterSC> mDPInformationMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // DDPSUSPENSIONDATE is read with GetString and kept as text. NDPID is read as a 64-bit
            // value and NCHID as a 32-bit one, so the two ids are not interchangeable.
            mDPInformationMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new DPInformationMasterSC
            {
                CDPTYPE = dr.GetString("CDPTYPE"),
                CDPNAME = dr.GetString("CDPNAME"),
                CDPSEBIREGISTRATIONNIMBER = dr.GetString("CSEBIREGISTRATIONNUMBER"),
                CDPSTATUS = dr.GetString("CDPSTATUS"),
                CDPSUSPENSIONDATE = dr.GetString("DDPSUSPENSIONDATE"),
                CBANKID = dr.GetString("CBANKID"),
                CDPACCOUNT = dr.GetString("CDPACCOUNT"),
                NDPACCOUNTCURRENCY = dr.GetInt32("NDPACCOUNTCURRENCY"),
                CCOUNTRY = dr.GetString("CDPCOUNTRY"),
                CCITY = dr.GetString("CDPCITY"),
                CEMAIL = dr.GetString("CDPEMAIL"),
                CFAX = dr.GetString("CDPFAX"),
                CLINE1 = dr.GetString("CDPADDRESS1"),
                CLINE2 = dr.GetString("CDPADDRESS2"),
                CLINE3 = dr.GetString("CDPADDRESS3"),
                CPIN = dr.GetString("CDPZIP"),
                CSTATE = dr.GetString("CDPSTATE"),
                CTEL1 = dr.GetString("CDPPHONE1"),
                CTEL2 = dr.GetString("CDPPHONE2"),
                NDPID = dr.GetInt64("NDPID"),
                NCHID = dr.GetInt32("NCHID")

            }).ToList();
            return mDPInformationMasterSC;
        }

    }
}
