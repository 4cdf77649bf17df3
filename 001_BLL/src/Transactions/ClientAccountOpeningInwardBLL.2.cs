/*
 * Business layer for inward client account opening. GetInwardClientDetails gets a configuration
 * object and a charges flag through out parameters and five result sets through a reader callback,
 * then packs them all into a serialized ListContainer. SaveInwardClientDetails forwards a record
 * and an action code to the DAL and returns its reply. A new ClientAccountOpeningInwardDAL is
 * created on each call with the stored user. The private readers turn each result set into model
 * objects and return null when a set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Transactions;
using System.Data;
using BelmeRa.Model.Masters;
using System.Data.Common;

namespace BLL.Transactions
{
    public sealed class ClientAccountOpeningInwardBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Stores the user that every DAL created by this class receives; the class holds no other
        /// state.
        /// </summary>
        public ClientAccountOpeningInwardBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Reads five result sets in this order: fees, titles, phone indicators, client record,
        /// bank details, calling NextResult between each. Skipping a NextResult would make the next
        /// reader parse the wrong set's columns.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            string mChargesFlag = string.Empty;
            InwardTransactionProcessingSC mInwardConfigSC = null;
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;
            InwardBankDetailsSC mInwardBankDetailsSC = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            List<InwardTransactionFeesSC> mInwardTransactionFeesSC = null;
            // The two combo sources start as empty objects and are replaced inside the callback.
            // If the callback does not run, they stay empty while the list and record variables
            // stay null.
            BelmeRa.Model.ComboBoxSource mTitleList = new BelmeRa.Model.ComboBoxSource();
            BelmeRa.Model.ComboBoxSource mPhoneIndicator = new BelmeRa.Model.ComboBoxSource();

            var mClientAccountOpeningInwardDAL = new DAL.Transactions.ClientAccountOpeningInwardDAL(CurrUserObj);
            // mInwardConfigSC and mChargesFlag are filled by the DAL through out parameters,
            // independently of the reader callback below.
            mClientAccountOpeningInwardDAL.GetInwardClientDetails(vInwardTransactionProcessingSC, out mInwardConfigSC, out mChargesFlag,
                (DbDataReader vReader) =>
                {
                    mInwardTransactionFeesSC = FillInwardTransactionFeesSC(vReader);

                    vReader.NextResult();
                    mTitleList = BLLHelper.FillComboBoxSource(vReader, "CDESC", "CCATDESC", false);

                    vReader.NextResult();
                    mPhoneIndicator = BLLHelper.FillComboBoxSource(vReader, "CTELDESCRIPTION", "CDESC", false);

                    vReader.NextResult();
                    mInwardTransactionProcessingSC = FillInwardTransactionProcessingSC(vReader);

                    vReader.NextResult();
                    mInwardBankDetailsSC = FillInwardBankDetailsSC(vReader);
                });

            // Slot order differs from read order: config, charges flag, fees, titles, client
            // record, bank details, and phone indicators last. Anything reading the slots by index
            // must follow this order, not the reader sequence.
            mListContainer.AddCollection(new object[]
            {
                mInwardConfigSC,
                mChargesFlag,
                mInwardTransactionFeesSC,
                mTitleList,
                mInwardTransactionProcessingSC,
                mInwardBankDetailsSC,
                mPhoneIndicator
            });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// vIUAct is forwarded unchanged, and the string returned is exactly what the DAL reports
        /// for the save.
        /// </summary>
        public string SaveInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {
            string mResponse = string.Empty;

            var mClientAccountOpeningInwardDAL = new DAL.Transactions.ClientAccountOpeningInwardDAL(CurrUserObj);
            mResponse = mClientAccountOpeningInwardDAL.SaveInwardClientDetails(vInwardTransactionProcessingSC, vIUAct);

            return mResponse;
        }


        #region Readers

        /// <summary>
        /// Returns every fee row with its fixed amount, minimum, maximum, percentage and
        /// DFROMDATE–DTODATE range; no row is filtered by date here.
        /// </summary>
        private static List<InwardTransactionFeesSC> FillInwardTransactionFeesSC(DbDataReader vDbDataReader)
        {
            List<InwardTransactionFeesSC> mInwardTransactionFeesList = null;

            if (vDbDataReader.HasRows == false)
                return null;

            mInwardTransactionFeesList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InwardTransactionFeesSC
            {
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                NFIXEDAMOUNT = ReaderHelper.GetDouble(dr, "NFIXEDAMOUNT"),
                NMINIMUM = ReaderHelper.GetDouble(dr, "NMINIMUM"),
                NMAXIMUM = ReaderHelper.GetDouble(dr, "NMAXIMUM"),
                NPERCENTAGE = ReaderHelper.GetDouble(dr, "NPERCENTAGE"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),

            }).ToList();

            return mInwardTransactionFeesList;
        }

        private static InwardTransactionProcessingSC FillInwardTransactionProcessingSC(DbDataReader vDbDataReader)
        {
            InwardTransactionProcessingSC mInwardTransactionProcessingSC = null;

            if (vDbDataReader.HasRows == false)
                return null;

            // Reads a single client record through ReaderHelper.Single, mapping name, address,
            // contact, maker and status columns onto same-named properties.
            mInwardTransactionProcessingSC = ReaderHelper.Single(vDbDataReader, dr => new InwardTransactionProcessingSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                DRECEIPTDATE = ReaderHelper.GetDateTime(dr, "DRECEIPTDATE"),
                CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                CADDRESSLINE1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                CADDRESSLINE2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                CADDRESSLINE3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                CCITY = ReaderHelper.GetString(dr, "CCITY"),
                CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                CTELINDICATOR = ReaderHelper.GetString(dr, "CTELINDICATOR"),
                CTELEPHONENO = ReaderHelper.GetString(dr, "CTELEPHONENO"),
                CFAXNO = ReaderHelper.GetString(dr, "CFAXNO"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG")
            });

            return mInwardTransactionProcessingSC;
        }

        /// <summary>
        /// Returns one bank and voucher record, or null when the set has no rows.
        /// </summary>
        private static InwardBankDetailsSC FillInwardBankDetailsSC(DbDataReader vDbDataReader)
        {
            InwardBankDetailsSC mInwardBankDetailsSC = null;

            if (vDbDataReader.HasRows == false)
                return null;

            // CJOURNALVOUCHER and CCASHBANKVOUCHER are each read twice: into the current voucher
            // fields and into COLDJOURNALVOUCHER and COLDCASHBANKVOUCHER. The COLD fields
            // therefore keep the loaded values even if the current ones are later changed. The
            // CCBSERIES column fills CBSERIES.
            mInwardBankDetailsSC = ReaderHelper.Single(vDbDataReader, dr => new InwardBankDetailsSC
            {
                NOPAMT = ReaderHelper.GetDouble(dr, "NOPAMT"),
                NSERVICETAXI = ReaderHelper.GetDouble(dr, "NSERVICETAXI"),
                NSERVICETAXII = ReaderHelper.GetDouble(dr, "NSERVICETAXII"),
                NSERVICETAXIII = ReaderHelper.GetDouble(dr, "NSERVICETAXIII"),
                NSERVICETAXIV = ReaderHelper.GetDouble(dr, "NSERVICETAXIV"),
                CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                CCASHBANKVOUCHER = ReaderHelper.GetString(dr, "CCASHBANKVOUCHER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CJVSTATUSFLAG = ReaderHelper.GetString(dr, "CJVSTATUSFLAG"),
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                CDEBITCREDIT = ReaderHelper.GetString(dr, "CDEBITCREDIT"),
                CRECEIPTCHEQUENO = ReaderHelper.GetString(dr, "CRECEIPTCHEQUENO"),
                CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr, "CBANKACCOUNTNUMBER"),
                CENTRYDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                CBSERIES = ReaderHelper.GetString(dr, "CCBSERIES"),
                CJVSERIES = ReaderHelper.GetString(dr, "CJVSERIES"),
                CFinancialyear = ReaderHelper.GetString(dr, "CFinancialyear"),
                COLDJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                COLDCASHBANKVOUCHER = ReaderHelper.GetString(dr, "CCASHBANKVOUCHER"),


            });
            return mInwardBankDetailsSC;
        }

        #endregion
    }
}
