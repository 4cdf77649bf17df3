#region File Description
// File           : BelmeRa.BLL.Reports.ClientFinanceBLL.cs
// Date           : 24-01-2010
#endregion

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Model.Reports;
using Model.Reports.Main_Reports;
using Model.Utilities;
using DAL;
using DAL.Reports;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Produces the client ledger balance report together with the SMS gateway settings row.
    /// GetDataForClientFinance asks ClientFinanceDAL for a DataSet and maps table TblClFinance into
    /// ClientFinanceSC rows. It maps the first row of TblSMSProvider into one SMSSendLogReportSC,
    /// and both go into a ListContainer in that order. For each ledger row, the static helpers net
    /// opening plus period debit against opening plus period credit into a net debit amount, a net
    /// credit amount and a balance string marked Dr or Cr. The container is plain-serialized for
    /// PDF or Excel and compressed otherwise.
    /// </summary>
    public sealed class ClientFinanceBLL
    {
        #region oublic Methods

        /// <summary>
        /// Passed to ClientFinanceDAL on each call.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObject { get; set; }
        private int vOption = 0;
        public ClientFinanceBLL(Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
            
        }

        #region Private Methods

        /// <summary>
        /// Nets total debit (opening plus period) against total credit, rounding each total to two
        /// decimals before subtracting. It then formats the absolute value with a side marker.
        /// Example: opening debit 100, debit 50, opening credit 20 and credit 30 give 150 - 50 =
        /// 100, shown as 100.00 Dr. Swapping the sides gives 100.00 Cr.
        /// </summary>
        private static string GetFinanlBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            string vSaverrity = "";
            double val = (Math.Round((vOpDebit + vDebitAmt), 2) - Math.Round((vOpCredit + vCreditAmt), 2));
            vSaverrity = string.Format("{0:0.00}", Math.Abs(val)) + (val < 0 ? " Cr" : val > 0 ? " Dr" : string.Empty);
            // A difference of exactly zero gets no suffix and formats as 0.00, which is turned
            // into an empty string, so an account with equal debits and credits shows a blank
            // balance.
            return (vSaverrity == "0.00") ? string.Empty : vSaverrity;
        }

        /// <summary>
        /// Same net as GetFinanlBalance but unrounded. It returns the difference only when debits
        /// exceed credits and 0 otherwise. With the figures above it returns 100.
        /// </summary>
        private static double GetNetDebitAmt(DataRow dr)
        {
            return (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) > 0 ? BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) : 0;
        }
        /// <summary>
        /// Mirror of GetNetDebitAmt: it returns the absolute net only when credits exceed debits
        /// and 0 otherwise, so at most one of NNETDRAMT and NNETCRAMT is non-zero for any row.
        /// Example: debits 50 and credits 80 give 30 here and 0 from GetNetDebitAmt.
        /// </summary>
        private static double GetNetCreditAmt(DataRow dr)
        {
            return (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT")) - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) < 0 ? Math.Abs(BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT"))) : 0;
        }
        /// <summary>
        /// Takes the four amounts as arguments and returns the absolute net when credits exceed
        /// debits, else 0. Debits 50 and credits 80 give 30.
        /// </summary>
        private static double GetNetCreditBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            double val = (vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt) < 0 ? Math.Abs((vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt)) : 0;
            return val;
        }
        /// <summary>
        /// Returns the signed net, which is negative, when credits exceed debits, and 0 otherwise.
        /// Debits 50 and credits 80 give -30, and debits 80 and credits 50 give 0.
        /// </summary>
        private static double GetNetDebitBalance(double vOpDebit, double vDebitAmt, double vOpCredit, double vCreditAmt)
        {
            double val = (vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt) < 0 ? (vOpDebit + vDebitAmt) - (vOpCredit + vCreditAmt) : 0;
            return val;
        }

        #endregion
        #endregion

        #region Implementation Protected & private Methods

        /// <summary>
        /// To retrieve the data from the Database By sending the SC to DAL to get the List of Datatable
        /// Send SC from here to List<ClientFinanceSC>
        /// </summary>
        /// <param name="vClientFinanceParamSC">Sc contains the Required Details</param>
        /// <returns>Serialised LIST<CLIENTFINANCE></returns>
        public ServiceResponse GetDataForClientFinance(ClientFinanceParamSC vClientFinanceParamSC)
        {
            ServiceResponse loServiceResponse = null;
            ListContainer loList = new ListContainer();

            List<ClientFinanceSC> ClientFinanceSCLIST = null;
            SMSSendLogReportSC mSMSSendLogReportSCList = null;

            DataSet mDataSet = null;
            ClientFinanceDAL mClientFinanceDAL = new ClientFinanceDAL(CurrUserObject);
            // The returned DataSet is expected to hold tables named TblClFinance and
            // TblSMSProvider, since both are looked up by name below.
            mDataSet = mClientFinanceDAL.GetData(vClientFinanceParamSC);

            // Both mappers return null for an empty table, so either slot in the container can
            // hold null.
            ClientFinanceSCLIST = fillList(mDataSet.Tables["TblClFinance"]);
            mSMSSendLogReportSCList = FillmSMSProviderSCList(mDataSet.Tables["TblSMSProvider"]);

            // The ledger list is added first and the SMS settings object second.
            loList.Add(ClientFinanceSCLIST);
            loList.Add(mSMSSendLogReportSCList);

            //Check for Download
            if (vClientFinanceParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF || vClientFinanceParamSC.REPORTOUTPUTTYPE == ReportOutputType.Excel)
            {
                // Downloads return before the empty-ledger check. A PDF or Excel request with no
                // ledger rows still gets a serialized container whose ledger slot is null.
                ServiceResponse loReturn = new ServiceResponse();
                loReturn.DataStream = SerializationHelper.Serialize(loList); //Normal Serialization
                return loReturn;
            }
            else
            {
                // Only the screen path reports an empty ledger through DALException.SendMessage.
                // An empty SMS table alone does not trigger it.
                if (mDataSet.Tables["TblClFinance"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                loServiceResponse = BLLCompressor.Serialize<ListContainer>(ref loList);
                return loServiceResponse;
            }
        }
        /// <summary>
        /// To convert the Datatable with Column /value to List of Client Finance
        /// </summary>
        /// <param name="mDataTable">DataTable with columns /Value</param>
        /// <returns>List <ClientFinance></returns>
        private List<ClientFinanceSC> fillList(DataTable mDataTable)
        {
            List<ClientFinanceSC> loclList = null;
            // Returns null rather than an empty list for zero rows.
            if (mDataTable.Rows.Count == 0)
                return null;

            //Linq To fill
            loclList = (from dr in mDataTable.Rows.Cast<DataRow>()

                        select new ClientFinanceSC
                        {
                            // Each amount column is read as a nullable double and replaced by 0
                            // when null, so these model fields never hold null. The net amounts
                            // and NFINALAMOUNT are computed from the same four columns through the
                            // helpers above.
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
                            NAMOUNT = BLLConverter.GetNullableDouble(dr, "NAMOUNT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NAMOUNT"),
                            NCLPERCENT = BLLConverter.GetNullableDouble(dr, "NCLPERCENT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NCLPERCENT"),
                            CMOBILENUMBER1 = BLLConverter.GetString(dr, "CMOBILENUMBER1"),
                            NNETDRAMT = GetNetDebitAmt(dr),
                            NNETCRAMT = GetNetCreditAmt(dr),
                            NFINALAMOUNT = ClientFinanceBLL.GetFinanlBalance(BLLConverter.GetDouble(dr, "NOPDEBIT"), BLLConverter.GetDouble(dr, "NDRAMT"), BLLConverter.GetDouble(dr, "NOPCREDIT"), BLLConverter.GetDouble(dr, "NCRAMT"))


                        }).ToList();

            return loclList;
        }
        /// <summary>
        /// To Fill the DataTable Parameters to SMS  Provider List
        /// </summary>
        /// <param name="mDataTable">DataTable</param>
        /// <returns>SMSSendLogReportSC of the first row</returns>
        private SMSSendLogReportSC FillmSMSProviderSCList(DataTable mDataTable)
        {


            SMSSendLogReportSC mSMSSendLogReportSCList = null;

            // Returns null for an empty table, the same result FirstOrDefault would give.
            if (mDataTable.Rows.Count == 0)
                return null;

            //Linq To fill
            mSMSSendLogReportSCList = (from dr in mDataTable.Rows.Cast<DataRow>()

                                       select new SMSSendLogReportSC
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
                                           CMESSAGESENDER = BLLConverter.GetString(dr, "CMESSAGESENDER"),
                                       }).FirstOrDefault();

            return mSMSSendLogReportSCList;
        }


        #endregion
    }
}
