/*
 * Prepares data for sending SMS and e-mail messages and reports on messages already sent, all
 * through SendsmsDAL. GetSmsDetails loads message templates, the SMS provider settings and e-mail
 * templates. GetData loads recipient rows and, for options other than "SendSMS", e-mail detail
 * rows as well. The two response methods read send logs through a reader callback. Static mappers
 * turn tables or reader records into model objects, formatting ledger balances as Dr or Cr text,
 * and every public instance method returns its result serialized by BLLCompressor.
 */
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Utilities;
using DAL;
using System.Data;
using System.Data.Common;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;

namespace BLL.Utilities
{
    /// <summary>
    /// BLL Class for Sendsms
    /// </summary>
    public sealed class SendSMSBLL
    {
        /// <summary>
        /// Store Currrent ApplicationUser Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor which initial properties for DAL
        /// </summary>
        /// <param name="vCurrUserObj">Store Current User Object</param>
        public SendSMSBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Method for GetSmsDetails
        /// </summary>
        /// <param name="vSendsmsParamSC">send sms param sc</param>
        /// <returns></returns>
        public ServiceResponse GetSmsDetails(SendsmsParamSC vSendsmsParamSC, long ndpid, string vSelectedOption)
        {
            ServiceResponse response = null;
            ListContainer mListContainer = new ListContainer();
            List<ComboBoxData> mSMSMassegeList = null;
            List<EmailTranBodySC> mEmailTemplateList = null;
            SMSSendLogReportSC mResult = null;
            SendsmsDAL mDAL = new SendsmsDAL(CurrUserObj);
            DataSet data = null;
            // ndpid and vSelectedOption are passed straight to the DAL, and a null or table-less
            // data set is reported as "No Data Found".
            data = mDAL.GetSmsDetails(vSendsmsParamSC, ndpid, vSelectedOption);
            if (data == null || data.Tables.Count == 0)
                DALException.SendMessage("No Data Found");

            // The message list reads CSMSOUTPUTDESC for both of its first two columns and carries
            // CSMSMESSAGE as a third.
            mSMSMassegeList = BLLHelper.FillComboBoxSource(data.Tables["MainData"], "CSMSOUTPUTDESC", "CSMSOUTPUTDESC", "CSMSMESSAGE");


            // The provider settings are a single object built from the first ProviderData row, or
            // null when that table is empty, while the e-mail templates keep every EmailData row.
            mResult = FillSMSSendLogReport(data.Tables["ProviderData"]);
            mEmailTemplateList = FillEmailTranBody(data.Tables["EmailData"]);
            // The container receives the message list, then the provider settings, then the e-mail
            // templates, in that order.
            mListContainer.AddCollection(new object[] { mSMSMassegeList, mResult, mEmailTemplateList });
            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        /// <summary>
        /// Method for GetData
        /// </summary>
        /// <param name="vSendsmsParamSC">send sms param sc</param>
        /// <returns></returns>
        public ServiceResponse GetData(SendsmsParamSC vSendsmsParamSC)
        {
            ServiceResponse response = null;
           
            List<SendSMSDetailsSC> mlist = null;
            List<EmailDetailsSC> mlistemail = null;
            
            SendsmsDAL mDAL = new SendsmsDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            DataTable data = null;
           
            // The whole parameter object goes to the DAL, and the same DAL instance serves the
            // later e-mail query.
            data = mDAL.GetData(vSendsmsParamSC);
            // Recipient rows are always loaded and added first, and FillClientDetails gives an
            // empty list rather than null for an empty table.
            mlist = FillClientDetails(data);
            mListContainer.AddCollection(new object[] { mlist });

            // String != is an exact, case-sensitive comparison, so any other value, including
            // null, also loads the e-mail detail rows and adds them as a second collection. For
            // "SendSMS" the container holds only the recipient list.
            if (vSendsmsParamSC.CDATAOPTION != "SendSMS")
            {
                data = null;
                data = mDAL.GetDataEmailDetails(vSendsmsParamSC);
                mlistemail = FillEmailDetails(data);
                mListContainer.AddCollection(new object[] { mlistemail });
            }

            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        #region "Fill SMS SEND Response"

        /// <summary>
        /// Reads the SMS send log for a firm and file. The DAL is handed a BorrowReader whose
        /// callback maps the reader; ToList inside the callback reads every record before the
        /// callback returns, and the result is captured into mlistSMS.
        /// </summary>
        public ServiceResponse GetSMSSendingResponse(int vFirmNumber, string vFileName, int vSMSType)
        {
            List<SendSMSDetailsSC> mlistSMS = null;
            SendsmsDAL mDAL = new SendsmsDAL(CurrUserObj);
            ServiceResponse response = null;
            mDAL.GetSMSSendResponse(vFirmNumber, vFileName, vSMSType, new BorrowReader(vReader =>
            {
                mlistSMS = FillSMSSendDetails(vReader);

            }));
            // If the DAL never invokes the callback, or the reader has no rows, mlistSMS stays
            // null and "No Data Found" is reported.
            if (mlistSMS == null || mlistSMS.Count == 0)
                DALException.SendMessage("No Data Found");
            // Here the list itself is serialized, not a ListContainer.
            response = BLLCompressor.Serialize<List<SendSMSDetailsSC>>(ref mlistSMS);
            return response;
        }

        /// <summary>
        /// Works like GetSMSSendingResponse but uses the DAL's e-mail log query, and its records
        /// are mapped into SendSMSDetailsSC by the same SMS mapper.
        /// </summary>
        public ServiceResponse GetEmailSendingResponse(int vFirmNumber, string vFileName, int vSMSType)
        {
            List<SendSMSDetailsSC> mlistSMS = null;
            SendsmsDAL mDAL = new SendsmsDAL(CurrUserObj);
            ServiceResponse response = null;
            mDAL.GetEmailSendResponse(vFirmNumber, vFileName, vSMSType, new BorrowReader(vReader =>
            {
                mlistSMS = FillSMSSendDetails(vReader);

            }));
            if (mlistSMS == null || mlistSMS.Count == 0)
                DALException.SendMessage("No Data Found");
            response = BLLCompressor.Serialize<List<SendSMSDetailsSC>>(ref mlistSMS);
            return response;
        }

        #endregion

        #region "Fill List"
        /// <summary>
        /// Turns a signed ledger balance into display text with two decimals. Zero or a positive
        /// value keeps its value and gets " Dr ", while a negative value is negated and gets " Cr
        /// ". For example, -75.5 gives "75.50 Cr " and 0 gives "0.00 Dr ", each with a trailing
        /// space.
        /// </summary>
        static private string GetLedgrBal(double vLegbal)
        {
            string mReturnStr;
            if (vLegbal >= 0)
            {
                mReturnStr = string.Format("{0:0.00}", vLegbal) + " Dr ";
            }
            else
            {
                mReturnStr = string.Format("{0:0.00}", vLegbal * -1) + " Cr ";
            }
            return mReturnStr;
        }

        static private List<SendSMSDetailsSC> FillSMSSendDetails(DbDataReader vDbDataReader)
        {
            List<SendSMSDetailsSC> mlist = null;
            // An empty reader gives null, not an empty list, which both response methods treat as
            // no data.
            if (!vDbDataReader.HasRows)
                return null;
            // Enumerating the reader moves it forward, so its records can be mapped only once.
            // Each record yields client id, name, mobile, status, response text, send date and
            // user.
            mlist = (from DbDataRecord dr in vDbDataReader
                     select new SendSMSDetailsSC()
                     {
                         CBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CBONAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                         CMOBILENODETAIL = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                         CSMSSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                         CSMSRESPONSE = ReaderHelper.GetString(dr, "CDESC"),
                         DSENTDATE = ReaderHelper.GetDateTime(dr, "DSENDDATE"),
                         CSENDBY = ReaderHelper.GetString(dr, "CUSER")
                     }).ToList();
            return mlist;


        }
        private static List<SendSMSDetailsSC> FillClientDetails(DataTable mDataTable)
        {
            List<SendSMSDetailsSC> mcollection = null;
            // An empty table returns a new empty list, so GetData always has a list to add.
            if (mDataTable.Rows.Count == 0)
                return new List<SendSMSDetailsSC>();
            // Every field is read with the TryGet converters from the same row. The balance is the
            // only value transformed, with NBAL going through GetLedgrBal into Dr or Cr text, and
            // the mobile number comes from column CMOBILENUMBER1.
            mcollection = (from DataRow dr in mDataTable.Rows
                           select new SendSMSDetailsSC
                           {
                               CBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                               DACOPENEDDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTOPENINGDATE"),
                               DACCLOSEDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTCLOSINGDATE"),

                               DEXECDATE = BLLConverter.TryGetDateTime(dr, "DEXECUTIONDATE"),
                               CSERIALNO = BLLConverter.TryGetString(dr, "CSERIALNO"),
                               CSETTLEMENTTYPE = BLLConverter.TryGetString(dr, "CSETTLEMENTTYPE"),
                               DSTARTTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                               DENDTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DENDTRANSACTIONDATE"),
                               CBILLNUMBER = BLLConverter.TryGetString(dr, "CBILLNUMBER"),
                               NBILLAMOUNT = BLLConverter.TryGetdouble(dr, "NBILLAMOUNT"),

                               DTRANSACTIONDATE = BLLConverter.TryGetDateTime(dr, "DTRANSACTIONDATE"),
                               CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE"),
                               CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME"),
                               NQUANTITY = BLLConverter.TryGetdouble(dr, "NQUANTITY"),
                               NBAL = GetLedgrBal(BLLConverter.TryGetdouble(dr, "NBAL")),
                               DCASHBANKDATE = BLLConverter.TryGetDateTime(dr, "DCASHBANKDATE"),
                               CRECEIPTCHEQUENO = BLLConverter.TryGetString(dr, "CRECEIPTCHEQUENO"),
                               NCREDITAMOUNT = BLLConverter.TryGetdouble(dr, "NCREDITAMOUNT"),
                               CMOBILENO = BLLConverter.TryGetString(dr, "CMOBILENUMBER1"),
                               DDATEOFBIRTH = BLLConverter.TryGetDateTime(dr, "DDATEOFBIRTH"),


                           }).ToList();
            return mcollection;
        }

        private static List<EmailDetailsSC> FillEmailDetails(DataTable mDataTable)
        {
            List<EmailDetailsSC> mcollection = null;
            // As with client details, an empty table yields an empty list rather than null.
            if (mDataTable.Rows.Count == 0)
                return new List<EmailDetailsSC>();
            mcollection = (from DataRow dr in mDataTable.Rows
                           select new EmailDetailsSC
                           {
                               // CSERIALNO is read with GetStringWithoutTrim, while the other text
                               // columns use TryGetString; ntransfercode is the only integer
                               // field.
                               CBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                               DEXECDATE = BLLConverter.TryGetDateTime(dr, "DEXECUTIONDATE"),
                               CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                               CSETTLEMENTTYPE = BLLConverter.TryGetString(dr, "CSETTLEMENTTYPE"),
                               CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE"),
                               CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME"),
                               NQUANTITY = BLLConverter.TryGetdouble(dr, "NQUANTITY"),
                               ccounterboid = BLLConverter.TryGetString(dr, "ccounterboid"),
                               ccounterdpid = BLLConverter.TryGetString(dr, "ccounterdpid"),
                               ntransfercode =BLLConverter.TryGetInt32(dr,"ntransfercode"),
                               cdescription = BLLConverter.TryGetString(dr, "cdescription"),

                           }).ToList();
            return mcollection;

        }

        public static SMSSendLogReportSC FillSMSSendLogReport(DataTable mDataTable)
        {
            SMSSendLogReportSC mStatementReport = null;
            // FirstOrDefault stops after the first row, so only that row is projected. An empty
            // ProviderData table gives null, which GetSmsDetails still adds to its container.
            mStatementReport = (from DataRow dr in mDataTable.Rows
                                select new SMSSendLogReportSC
                                {
                                    NSMSPROVIDER =  BLLConverter.GetInt32(dr, "NSMSPROVIDER"),
                                    CSMSPROVIDERLINK = BLLConverter.GetString(dr, "CSMSPROVIDERLINK"),
                                    CSMSUSERIDCAPTION = BLLConverter.GetString(dr, "CSMSUSERIDCAPTION"),
                                    CSMSUSERID = BLLConverter.GetString(dr, "CSMSUSERID"),
                                    CSMSUSERPWDCAPTION = BLLConverter.GetString(dr, "CSMSUSERPWDCAPTION"),
                                    CSMSUSERPWD = BLLConverter.GetString(dr, "CSMSUSERPWD"),
                                    CPHONENOCAPTION = BLLConverter.GetString(dr, "CPHONENOCAPTION"),
                                    CTEXTCAPTION = BLLConverter.GetString(dr, "CTEXTCAPTION"),
                                    CFLASHSMSCAPTION = BLLConverter.GetString(dr, "CFLASHSMSCAPTION"),
                                    CFLASHSMS =  BLLConverter.GetString(dr, "CFLASHSMS"),
                                    CMESSAGESENDER = BLLConverter.GetString(dr, "CMESSAGESENDER"),
                                    NFEEDID = BLLConverter.GetInt32(dr, "NFEEDID"),
                                    
                                }).FirstOrDefault();
            return mStatementReport;
        }

        public static List<EmailTranBodySC> FillEmailTranBody(DataTable mDataTable)
        {
            List<EmailTranBodySC> mlist = null;
            // Maps every row with the non-Try converters, and an empty table yields an empty list.
            mlist = (from DataRow dr in mDataTable.Rows
                     select new EmailTranBodySC
                     {
                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                         NREPORTCODE = BLLConverter.GetInt32(dr, "NREPORTCODE"),
                         CREPORTBODY = BLLConverter.GetString(dr, "CREPORTBODY"),
                         CREPORTSUBJECT = BLLConverter.GetString(dr, "CREPORTSUBJECT"),
                     }).ToList();
            return mlist;
        }


        #endregion "Fill List"
    }
}
