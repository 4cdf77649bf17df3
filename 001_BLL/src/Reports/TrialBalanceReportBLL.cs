/*
 * Produces trial balance rows for an accounting summary, giving each account its opening and
 * period debit and credit amounts and splitting the net result into a debit or a credit column.
 * GetDataForTrialBalanceReport picks one of three ReportTrialBalanceDAL queries from the window
 * type and level, while GetDataForTrialBalanceReportZoom always uses the group zoom query. Both
 * feed the table to FillTrialBalanceReportSC and place the resulting list in a ListContainer.
 * Excel and PDF output is serialized with SerializationHelper into DataStream; all other output is
 * compressed with BLLCompressor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using DAL;
using DAL.Reports;
using Model.Reports;

namespace BLL.Reports
{
    public sealed class TrialBalanceReportBLL
    {
        #region private variables
        /// <summary>
        /// User handed to each ReportTrialBalanceDAL this class creates.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj;
        #endregion

        public TrialBalanceReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region private variables
        /// <summary>
        /// Scratch value overwritten by GetTotal on every call; no other method of the class reads
        /// it.
        /// </summary>
        private double? Total;
        #endregion

        /// <summary>
        /// Returns opening debit plus period debit minus the sum of opening credit and period
        /// credit, e.g. 100 + 50 - (30 + 20) = 100. The getters return nullable values, so if any
        /// of the four is null the whole result is null rather than being counted as zero.
        /// </summary>
        private double? GetTotal(DataRow dr)
        {
            Total = null;

            Total = (BLLConverter.GetNullableDouble(dr, "NOPDEBIT") + BLLConverter.GetNullableDouble(dr, "NDRAMT") - (BLLConverter.GetNullableDouble(dr, "NOPCREDIT") + BLLConverter.GetNullableDouble(dr, "NCRAMT")));
            
            return Total;
        }

        public Model.ServiceResponse GetDataForTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            Model.ServiceResponse response = new ServiceResponse();
            DataTable dataTable = null;
            Model.ListContainer lstContainer = new Model.ListContainer();
            ReportTrialBalanceDAL One_ReportTrialBalanceDAL = new ReportTrialBalanceDAL(CurrUserObj);

            // Periodic windows use the sub-group query when the level is 1 and the group query for
            // any other level; every other window type uses the plain trial balance query.
            if (vTrialBalanceReportParamSC.CurrWindowType == Model.Reports.AccountingSummaryWindowType.Periodic)
            {
                if(vTrialBalanceReportParamSC.nlevel==1)
                    dataTable =One_ReportTrialBalanceDAL.GetataForSubGroupTrialBalanceReport(vTrialBalanceReportParamSC);
                else
                    dataTable = One_ReportTrialBalanceDAL.GetataForGroupTrialBalanceReport(vTrialBalanceReportParamSC);
            }
            else
            {
                dataTable = One_ReportTrialBalanceDAL.GetataForTrialBalanceReport(vTrialBalanceReportParamSC);
            }
            List<TrialBalanceReportSC> lstTrialBalanceReportSC = FillTrialBalanceReportSC(dataTable);
            lstContainer.Add(lstTrialBalanceReportSC);
            // Excel and PDF output skips the no-data check and returns SerializationHelper's
            // stream in a new ServiceResponse instead of compressing it.
            if (vTrialBalanceReportParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Excel || vTrialBalanceReportParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF)
            {
                Model.ServiceResponse Result = new Model.ServiceResponse { DataStream = SerializationHelper.Serialize(lstContainer) };
                return Result;

            }
            else
            {
                // The no-data message is raised only for on-screen output, and only after the list
                // has already been built.
                if (dataTable == null || dataTable.Rows.Count == 0) { DALException.SendMessage("No Data found for this criteria."); }
                return BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            }
        }

        public Model.ServiceResponse GetDataForTrialBalanceReportZoom(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            Model.ServiceResponse response = new ServiceResponse();
            DataTable dataTable = null;
            Model.ListContainer lstContainer = new Model.ListContainer();
            ReportTrialBalanceDAL One_ReportTrialBalanceDAL = new ReportTrialBalanceDAL(CurrUserObj);

            // The zoom always uses the group zoom query, whatever the window type or level.
            dataTable = One_ReportTrialBalanceDAL.GetataForGroupTrialBalanceReportZoom(vTrialBalanceReportParamSC);
            
            if (dataTable == null || dataTable.Rows.Count == 0) { DALException.SendMessage("No Data found for this criteria."); }
            List<TrialBalanceReportSC> lstTrialBalanceReportSC = FillTrialBalanceReportSC(dataTable);
            lstContainer.Add(lstTrialBalanceReportSC);
            response = BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            return response;
        }

        /// <summary>
        /// Returns null for an empty table; otherwise one TrialBalanceReportSC per row, in table
        /// order.
        /// </summary>
        private List<TrialBalanceReportSC> FillTrialBalanceReportSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0) return null;

            List<TrialBalanceReportSC> lstTrialBalanceReportSC = null;

            // Null opening and period amounts are stored as 0, and CCLIENTSTATUS and CLDCODE come
            // from the cdpstatus and cldclientcode columns. The net D = opening debit + debit -
            // (opening credit + credit) goes to NNETDRAMT when positive and to NNETCRAMT, as its
            // absolute value, when negative. At most one of the two is nonzero, and both are 0
            // when D is 0; e.g. 0 + 40 - (100 + 10) = -70 gives NNETDRAMT 0 and NNETCRAMT 70.
            lstTrialBalanceReportSC = (from DataRow dr in vDataTable.Rows
                                       select new TrialBalanceReportSC
                                       {
                                           CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                                           NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                           CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                           CCLIENTSTATUS = BLLConverter.GetString(dr, "cdpstatus"),
                                           CLDCODE = BLLConverter.GetString(dr, "cldclientcode"),
                                           NOPDEBIT = BLLConverter.GetNullableDouble(dr, "NOPDEBIT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NOPDEBIT"),
                                           NOPCREDIT = BLLConverter.GetNullableDouble(dr, "NOPCREDIT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NOPCREDIT"),
                                           NDRAMT = BLLConverter.GetNullableDouble(dr, "NDRAMT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NDRAMT"),
                                           NCRAMT = BLLConverter.GetNullableDouble(dr, "NCRAMT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NCRAMT"),
                                           
                                           NNETDRAMT = BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) >0 ? BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) : 0,
                                           NNETCRAMT = BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) < 0 ? Math.Abs(BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT"))) : 0,
                                           CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                           nlevelno = BLLConverter.TryGetInt32(dr, "nlevelno")
                                       }).ToList();
            
            return lstTrialBalanceReportSC;

        }
    }
}
