/*
 * Turns depository data into serialized responses for client SMS and e-mail messaging. Each public
 * method builds a new SendsmsDAL with the stored user, takes a DataSet, DataTable or streamed
 * reader from it, and maps the rows through the private Fill helpers into model lists. It then
 * packs those lists into a ListContainer, or serializes a bare list, with BLLCompressor. The class
 * keeps no state between calls except the user object given to the constructor, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model;
using Model.Authentication;
using Model.Utilities;
using DAL;
using DAL.Utilities;
using DAL.DALBase;
using System.Data.SqlClient;

namespace BLL.Utilities
{
    public sealed class SendSMSBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every SendsmsDAL that the methods create, so
        /// each data call runs for the same user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public SendSMSBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #region GetSmsDetails
        /// <summary>
        /// Returns a single container with three collections in a fixed order: message templates,
        /// provider settings and e-mail report bodies. Readers of the response must unpack them in
        /// that order.
        /// </summary>
        public ServiceResponse GetSmsDetails(SendsmsParamSC vSendsmsParamSC, long ndpid, String vSelectedOption)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ComboBoxData> mlstFrom = null;
            List<EmailTranBodySC> mlstTran = null;
            SMSSendLogReportSC mLogReport = null;
            SendsmsDAL mSendsmsDAL = new SendsmsDAL(CurrUserObj);

            DataSet mds = null;
            mds = mSendsmsDAL.GetSmsDetails(vSendsmsParamSC, ndpid, vSelectedOption);
            // The check runs before any named table is read, so a missing or empty DataSet is
            // reported as "No Data Found" through DALException.
            if (mds == null || mds.Tables.Count == 0) DALException.SendMessage("No Data Found");
            // Each template item uses CSMSOUTPUTDESC as both its text and its value, and carries
            // the message text from CSMSMESSAGE as the extra field.
            mlstFrom = BLLHelper.FillComboBoxSource(mds.Tables["MainData"], "CSMSOUTPUTDESC", "CSMSOUTPUTDESC", "CSMSMESSAGE");
            // Only the first provider row is used, and the result is null when ProviderData has no
            // rows (see FillSMSSendLogReport).
            mLogReport = FillSMSSendLogReport(mds.Tables["ProviderData"]); //SMSSendLogReportSC
            mlstTran = FillEmailTranBody(mds.Tables["EmailData"]);
            mListContainer.AddCollection(mlstFrom, mLogReport, mlstTran);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        #endregion
        /// <summary>
        /// Client details are always returned. E-mail transaction details are added as a second
        /// collection in every mode except SendSMS, so the container holds one or two collections.
        /// </summary>
        public ServiceResponse GetData(SendsmsParamSC vSendsmsParamSC)
        {
            ServiceResponse mResponse = null;

            List<SendSMSDetailsSC> mSendSMSDetails;
            List<EmailDetailsSC> mSendEmailDetails;

            SendsmsDAL mSendsmsDAL = new SendsmsDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = null;

            mDataTable = mSendsmsDAL.GetData(vSendsmsParamSC);

            mSendSMSDetails = FillClientDetails(mDataTable);
            mListContainer.AddCollection(mSendSMSDetails);

            // This is an exact, case-sensitive string match. A value such as "sendsms" still
            // triggers the e-mail query.
            if (vSendsmsParamSC.CDATAOPTION != "SendSMS")
            {
                mDataTable = null;
                mDataTable = mSendsmsDAL.GetDataEmailDetails(vSendsmsParamSC);
                mSendEmailDetails = FillEmailDetails(mDataTable);
                mListContainer.AddCollection(mSendEmailDetails);
            }

            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// The DAL hands the open reader to the delegate, so the list is filled inside the
        /// callback. It is read only after GetSMSSendResponse returns.
        /// </summary>
        public ServiceResponse GetSMSSendingResponse(int vFirmNumber, string vFileName, int vSMSType)
        {
            List<SendSMSDetailsSC> mlistSMS = null;
            SendsmsDAL mSendsmsDAL = new SendsmsDAL(CurrUserObj);
            ServiceResponse mResponse = null;
            mSendsmsDAL.GetSMSSendResponse(vFirmNumber, vFileName, vSMSType
                , delegate (DbDataReader vReader)
                {
                    mlistSMS = FillSMSSendDetails(vReader);
                });

            // FillSMSSendDetails returns null for a reader with no rows, and the callback may not
            // run at all. Both cases reach the "No Data Found" message.
            if (mlistSMS == null || mlistSMS.Count == 0) DALException.SendMessage("No Data Found");
            mResponse = BLLCompressor.Serialize(ref mlistSMS);
            return mResponse;
        }
        /// <summary>
        /// Works like GetSMSSendingResponse but reads the e-mail send log. The rows map into the
        /// same SendSMSDetailsSC shape, so one client type can show both logs.
        /// </summary>
        public ServiceResponse GetEmailSendingResponse(int vFirmNumber, string vFileName, int vSMSType)
        {
            List<SendSMSDetailsSC> mlistSMS = null;
            SendsmsDAL mSendsmsDAL = new SendsmsDAL(CurrUserObj);
            ServiceResponse mResponse = null;
            mSendsmsDAL.GetEmailSendResponse(vFirmNumber, vFileName, vSMSType
                , delegate (DbDataReader vReader)
                {
                    mlistSMS = FillSMSSendDetails(vReader);
                });

            if (mlistSMS == null || mlistSMS.Count == 0) DALException.SendMessage("No Data Found");
            mResponse = BLLCompressor.Serialize(ref mlistSMS);
            return mResponse;
        }

        /// <summary>
        /// Turns a signed ledger balance into text with two decimals and a Dr/Cr suffix. For
        /// example, 1234.5 gives "1234.50 Dr " and -250 gives "250.00 Cr ". Zero counts as debit
        /// ("0.00 Dr "). The trailing space is part of the result, and the decimal separator
        /// follows the current culture.
        /// </summary>
        private static string GetLedgrBal(double vLegbal)
        {
            string mLedgBalance;
            // A balance of zero or more is treated as debit, and the sign is dropped for credit so
            // the amount always prints as positive.
            if (vLegbal >= 0)
            {
                mLedgBalance = string.Format("{0:0.00}", vLegbal) + " Dr ";
            }
            else
            {
                mLedgBalance = string.Format("{0:0.00}", vLegbal * -1) + " Cr ";
            }
            return mLedgBalance;
        }

        /// <summary>
        /// Returns null when the reader has no rows, not an empty list; callers test for both. The
        /// reader is forward-only, so it is read through only once here.
        /// </summary>
        private static List<SendSMSDetailsSC> FillSMSSendDetails(DbDataReader vDbDataReader)
        {
            List<SendSMSDetailsSC> mlstSMSSend = null;
            if (!vDbDataReader.HasRows)
                return null;
            // Enumerating a DbDataReader yields DbDataRecord items, one per row. ToList forces the
            // whole read while the reader is still open inside the DAL callback.
            mlstSMSSend = (from DbDataRecord dr in vDbDataReader
                           select new SendSMSDetailsSC()
                           {
                               CBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                               , CBONAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                               , CMOBILENODETAIL = ReaderHelper.GetString(dr, "CMOBILENUMBER")
                               , CSMSSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                               , CSMSRESPONSE = ReaderHelper.GetString(dr, "CDESC")
                               , DSENTDATE = ReaderHelper.GetDateTime(dr, "DSENDDATE")
                               , CSENDBY = ReaderHelper.GetString(dr, "CUSER")
                           }).ToList();
            return mlstSMSSend;
        }

        /// <summary>
        /// Returns an empty list rather than null when there are no rows, so GetData always adds a
        /// non-null collection. The TryGet helpers are used because many columns apply to only some
        /// data options.
        /// </summary>
        private static List<SendSMSDetailsSC> FillClientDetails(DataTable mDataTable)
        {
            List<SendSMSDetailsSC> mlstSMSSend = null;
            if (mDataTable.Rows.Count == 0)
                return new List<SendSMSDetailsSC>();
            mlstSMSSend = (from DataRow dr in mDataTable.Rows
                           select new SendSMSDetailsSC()
                           {
                               // Holds account, transaction, bill, holding, ledger and receipt
                               // fields in one row shape. Which ones are filled depends on the
                               // query chosen by the data option.
                               CBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID")
                               ,
                               CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME")
                               ,
                               DACOPENEDDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTOPENINGDATE")
                               ,
                               DACCLOSEDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTCLOSINGDATE")
                               ,
                               DEXECDATE = BLLConverter.TryGetDateTime(dr, "DEXECUTIONDATE")
                               ,
                               CSERIALNO = BLLConverter.TryGetString(dr, "CSERIALNO")
                               ,
                               CSETTLEMENTTYPE = BLLConverter.TryGetString(dr, "CSETTLEMENTTYPE")
                               ,
                               DSTARTTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DSTARTTRANSACTIONDATE")
                               ,
                               DENDTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DENDTRANSACTIONDATE")
                               ,
                               CBILLNUMBER = BLLConverter.TryGetString(dr, "CBILLNUMBER")
                               ,
                               NBILLAMOUNT = BLLConverter.TryGetdouble(dr, "NBILLAMOUNT")
                               ,
                               DTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DTRANSACTIONDATE")
                               ,
                               CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE")
                               ,
                               CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME")
                               ,
                               NQUANTITY = BLLConverter.TryGetdouble(dr, "NQUANTITY")
                               ,
                               NBAL = GetLedgrBal(BLLConverter.TryGetdouble(dr, "NBAL"))
                               ,
                               DCASHBANKDATE = BLLConverter.TryGetDateTime(dr, "DCASHBANKDATE")
                               ,
                               CRECEIPTCHEQUENO = BLLConverter.TryGetString(dr, "CRECEIPTCHEQUENO")
                               ,
                               NCREDITAMOUNT = BLLConverter.TryGetdouble(dr, "NCREDITAMOUNT")
                               ,
                               CMOBILENO = BLLConverter.TryGetString(dr, "CMOBILENUMBER1")
                               ,
                               DDATEOFBIRTH = BLLConverter.TryGetDateTime(dr, "DDATEOFBIRTH")
                           }).ToList();
            return mlstSMSSend;
        }
        /// <summary>
        /// Like FillClientDetails, this returns an empty list for zero rows. It adds counterparty
        /// BO and DP ids, the transfer code and its description for each transaction.
        /// </summary>
        private static List<EmailDetailsSC> FillEmailDetails(DataTable mDataTable)
        {
            List<EmailDetailsSC> mlstSMSSend = null;
            if (mDataTable.Rows.Count == 0)
                return new List<EmailDetailsSC>();
            mlstSMSSend = (from DataRow dr in mDataTable.Rows
                           select new EmailDetailsSC()
                           {
                               CBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID")
                               ,
                               DEXECDATE = BLLConverter.TryGetDateTime(dr, "DEXECUTIONDATE")
                               ,
                               CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO")
                               ,
                               CSETTLEMENTTYPE = BLLConverter.TryGetString(dr, "CSETTLEMENTTYPE")
                               ,
                               CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE")
                               ,
                               CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME")
                               ,
                               NQUANTITY = BLLConverter.TryGetdouble(dr, "NQUANTITY")
                               ,
                               ccounterboid = BLLConverter.TryGetString(dr, "ccounterboid")
                               ,
                               ccounterdpid = BLLConverter.TryGetString(dr, "ccounterdpid")
                               ,
                               ntransfercode = BLLConverter.TryGetInt32(dr, "ntransfercode")
                               ,
                               cdescription = BLLConverter.TryGetString(dr, "cdescription")
                           }).ToList();
            return mlstSMSSend;
        }
        #region Fill SMS Send Log Report
        /// <summary>
        /// Reads the SMS provider's connection settings: link, user id and password with their
        /// captions, phone and text captions, flash flag, sender and feed id. Only the first row is
        /// used, and the result is null when the table is empty.
        /// </summary>
        public static SMSSendLogReportSC FillSMSSendLogReport(DataTable mDataTable)
        {
            SMSSendLogReportSC mlstSMSSend = null;
            mlstSMSSend = (from DataRow dr in mDataTable.Rows
                           select new SMSSendLogReportSC()
                           {
                               // Unlike the client mappings, these fields use GetInt32/GetString
                               // rather than the TryGet variants.
                               NSMSPROVIDER = BLLConverter.GetInt32(dr, "NSMSPROVIDER")
                         ,
                               CSMSPROVIDERLINK = BLLConverter.GetString(dr, "CSMSPROVIDERLINK")
                         ,
                               CSMSUSERIDCAPTION = BLLConverter.GetString(dr, "CSMSUSERIDCAPTION")
                         ,
                               CSMSUSERID = BLLConverter.GetString(dr, "CSMSUSERID")
                         ,
                               CSMSUSERPWDCAPTION = BLLConverter.GetString(dr, "CSMSUSERPWDCAPTION")
                         ,
                               CSMSUSERPWD = BLLConverter.GetString(dr, "CSMSUSERPWD")
                         ,
                               CPHONENOCAPTION = BLLConverter.GetString(dr, "CPHONENOCAPTION")
                         ,
                               CTEXTCAPTION = BLLConverter.GetString(dr, "CTEXTCAPTION")
                         ,
                               CFLASHSMSCAPTION = BLLConverter.GetString(dr, "CFLASHSMSCAPTION")
                         ,
                               CFLASHSMS = BLLConverter.GetString(dr, "CFLASHSMS")
                         ,
                               CMESSAGESENDER = BLLConverter.GetString(dr, "CMESSAGESENDER")
                         ,
                               NFEEDID = BLLConverter.GetInt32(dr, "NFEEDID")
                           }).FirstOrDefault();
            return mlstSMSSend;
        }
        #endregion

        #region FillEmailTranBody
        /// <summary>
        /// Returns one entry per row, each holding the subject and body for a firm and report code.
        /// The list is empty when the table has no rows.
        /// </summary>
        public static List<EmailTranBodySC> FillEmailTranBody(DataTable mDataTable)
        {
            List<EmailTranBodySC> mlstMailTran = null;
            mlstMailTran = (from DataRow dr in mDataTable.Rows
                            select new EmailTranBodySC
                            {
                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                NREPORTCODE = BLLConverter.GetInt32(dr, "NREPORTCODE"),
                                CREPORTBODY = BLLConverter.GetString(dr, "CREPORTBODY"),
                                CREPORTSUBJECT = BLLConverter.GetString(dr, "CREPORTSUBJECT")
                            }).ToList();
            return mlstMailTran;
        }
        #endregion
    }
}
