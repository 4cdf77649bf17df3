/*
 * Turns a client finance query into a serialized report payload, optionally paired with SMS
 * provider settings. GetDataForClientFinance calls the data layer once. It maps the "TblClFinance"
 * table into ClientFinanceSC rows through fillList and the "TBLCDSLSMSPROVIDER" table into a
 * single provider record, and puts both into one ListContainer. While mapping each row, fillList
 * calls the static balance helpers to derive net debit, net credit and a signed "Dr"/"Cr" closing
 * balance. SMS and Email outputs get a plain serialized stream. Every other output type is
 * compressed by BLLCompressor.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using DAL;
using BLL;
#endregion

namespace BLL.Reports.Main_Reports
{
    public sealed class ClientFinanceBLL
    {
        #region Property

        /// <summary>
        /// Caller identity supplied at construction and handed to the data-access object on each
        /// request.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        private int vOption = 0;
        #endregion

        #region Constructor
        public ClientFinanceBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }
        #endregion

        #region Method

        /// <summary>
        /// Builds the display text for a closing balance. Each side is rounded to 2 places first
        /// with Math.Round, which rounds midpoints to even by default. For example, opening debit
        /// 100, debit 50, opening credit 30 and credit 200 give 150 - 230 = -80, which becomes
        /// "80.00 Cr". A positive result gets " Dr".
        /// </summary>
        private static string GetFinanlBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            string lValue;
            double lBalance = (Math.Round(vOpDebit + vDebitAmt, 2) - Math.Round(vOpCredit + vCreditAmt, 2));
            lValue = String.Format("{0:0.00}", Math.Abs(lBalance)) + (lBalance < 0 ? " Cr" : ((lBalance > 0) ? " Dr" : string.Empty));
            // A balance that formats as exactly "0.00" has no suffix and is turned into an empty
            // string, so settled accounts show a blank cell.
            return lValue = (lValue == "0.00") ? string.Empty : lValue;
        }

        /// <summary>
        /// Gives (opening debit + debit) minus (opening credit + credit) when it is positive, and 0
        /// otherwise. For example, 100 + 50 - (30 + 20) = 100. Together with GetNetCreditAmt, at
        /// most one of the two is non-zero for a row. Both are 0 when the sides balance.
        /// </summary>
        private static Double GetNetDebitAmt(DataRow dr)
        {
            return (((BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) > 0) ? (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) : 0);
        }

        /// <summary>
        /// Mirror of GetNetDebitAmt: when credits exceed debits it returns the excess as a positive
        /// number, otherwise 0. For example, 10 + 0 - (40 + 5) = -35, which yields 35.
        /// </summary>
        private static Double GetNetCreditAmt(DataRow dr)
        {
            return (((BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) < 0) ? Math.Abs((BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT"))) : 0);
        }

        private static double GetNetCreditBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            Double lBalance = (((vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt)) < 0) ? Math.Abs((vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt)) : 0;
            return lBalance;
        }
        private static double GetNetDebitBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            Double lBalance = (((vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt)) < 0) ? ((vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt)) : 0;
            return lBalance;
        }
        /// <summary>
        /// The DAL result must contain tables named "TblClFinance" and "TBLCDSLSMSPROVIDER". Both
        /// are read by name, and fillList and FillmSMSProviderSCList read Rows on whatever table
        /// they receive.
        /// </summary>
        public ServiceResponse GetDataForClientFinance(BelmeRa.Model.Reports.Main_Reports.ClientFinanceParamSC vClientFinanceParamSC)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            List<BelmeRa.Model.Reports.Main_Reports.ClientFinanceSC> lClientFinanceSCList = null;
            BelmeRa.Model.Utilities.SMSSendLogReportSC lSMSProvider = null;
            DataSet lDataSet = null;
            DAL.Reports.ClientFinanceDAL lClientFinanceDAL = new DAL.Reports.ClientFinanceDAL(this.CurrUserObject);
            lDataSet = lClientFinanceDAL.GetData(vClientFinanceParamSC);
            lClientFinanceSCList = fillList(lDataSet.Tables["TblClFinance"]);
            lSMSProvider = FillmSMSProviderSCList(lDataSet.Tables["TBLCDSLSMSPROVIDER"]);
            // The container is filled in a fixed order: the client list first, then the provider
            // record. Either entry may be null when its table has no rows.
            lListContainer.Add(lClientFinanceSCList);
            lListContainer.Add(lSMSProvider);
            // SMS and Email outputs return here, before the no-data check. They use
            // SerializationHelper directly instead of BLLCompressor, so an empty result still
            // produces a payload.
            if (vClientFinanceParamSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.SMS || vClientFinanceParamSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Email)
            {
                BelmeRa.Model.ServiceResponse lServiceResponseEmail = new ServiceResponse() { DataStream = BelmeRa.Model.SerializationHelper.Serialize(lListContainer) };
                return lServiceResponseEmail;
            }
            // An empty report is sent to DALException.SendMessage, and only for non-SMS, non-Email
            // output types.
            if (lDataSet.Tables["TblClFinance"].Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            lServiceResponse = BLLCompressor.Serialize<BelmeRa.Model.ListContainer>(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Returns null rather than an empty list when the table has no rows. That null is what
        /// GetDataForClientFinance adds to the container.
        /// </summary>
        private List<BelmeRa.Model.Reports.Main_Reports.ClientFinanceSC> fillList(System.Data.DataTable mDataTable)
        {
            List<BelmeRa.Model.Reports.Main_Reports.ClientFinanceSC> lClientFinanceList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            lClientFinanceList = (from DataRow dr in mDataTable.Rows
                                  select new BelmeRa.Model.Reports.Main_Reports.ClientFinanceSC
                                  {
                                      NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                                      CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                      CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                      CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                      CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                      CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                      CROCODE = BLLConverter.GetString(dr, "CROCODE"),
                                      NOPDEBIT = BLLConverter.GetNullableDouble(dr, "NOPDEBIT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NOPDEBIT"),
                                      NOPCREDIT = BLLConverter.GetNullableDouble(dr, "NOPCREDIT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NOPCREDIT"),
                                      NDRAMT = BLLConverter.GetNullableDouble(dr, "NDRAMT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NDRAMT"),
                                      NCRAMT = BLLConverter.GetNullableDouble(dr, "NCRAMT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NCRAMT"),
                                      NFREEBAL = BLLConverter.GetNullableDouble(dr, "NFREEBAL") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NFREEBAL"),
                                      NAMOUNT = BLLConverter.GetNullableDouble(dr, "NAMOUNT") ==null ? 0: BLLConverter.GetNullableDouble(dr, "NAMOUNT"),
                                      NCLPERCENT = BLLConverter.GetNullableDouble(dr, "NCLPERCENT") == null ? 0:BLLConverter.GetNullableDouble(dr, "NCLPERCENT"),
                                      CMOBILENUMBER1 = BLLConverter.GetString(dr, "CMOBILENUMBER1"),
                                      NNETDRAMT = GetNetDebitAmt(dr),
                                      NNETCRAMT = GetNetCreditAmt(dr),
                                      NFINALAMOUNT = GetFinanlBalance(BLLConverter.GetDouble(dr, "NOPDEBIT"), BLLConverter.GetDouble(dr, "NDRAMT"), BLLConverter.GetDouble(dr, "NOPCREDIT"), BLLConverter.GetDouble(dr, "NCRAMT")),
                                      CCLIENTMOBNO = BLLConverter.GetString(dr, "cclienttelephoneno")
                                  }
                     ).ToList<BelmeRa.Model.Reports.Main_Reports.ClientFinanceSC>();
            return lClientFinanceList;
        }


        /// <summary>
        /// Only the first row of the provider table is mapped, and any further rows are ignored. An
        /// empty table yields null.
        /// </summary>
        private BelmeRa.Model.Utilities.SMSSendLogReportSC FillmSMSProviderSCList(System.Data.DataTable mDataTable)
        {
            BelmeRa.Model.Utilities.SMSSendLogReportSC lSMSProvider = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            lSMSProvider = (from DataRow dr in mDataTable.Rows
                            select new BelmeRa.Model.Utilities.SMSSendLogReportSC
                            {
                                NSMSPROVIDER = BLLConverter.GetInt32(dr, "NSMSPROVIDER"),
                                CSMSPROVIDERLINK = BLLConverter.GetString(dr, "CSMSPROVIDERLINK"),
                                CSMSUSERIDCAPTION = BLLConverter.GetString(dr, "CSMSUSERIDCAPTION"),
                                CSMSUSERID = BLLConverter.GetString(dr, "CSMSUSERID"),
                                CSMSUSERPWDCAPTION = BLLConverter.GetString(dr, "CSMSUSERPWDCAPTION"),
                                CSMSUSERPWD = BLLConverter.GetString(dr, "CSMSUSERPWD"),
                                CPHONENOCAPTION = BLLConverter.GetString(dr, "CPHONENOCAPTION"),
                                CTEXTCAPTION = BLLConverter.GetString(dr, "CTEXTCAPTION"),
                                CFLASHSMSCAPTION = BLLConverter.GetString(dr, "CFLASHSMSCAPTION"),
                                CFLASHSMS = BLLConverter.GetString(dr, "CFLASHSMS"),
                                CMESSAGESENDER = BLLConverter.GetString(dr, "CMESSAGESENDER")
                            }).FirstOrDefault();
            return lSMSProvider;
        }
        #endregion
    }
}
