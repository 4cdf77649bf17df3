/*
 * Builds trial balance reports for the current user. GetDataForTrialBalanceReport picks one of
 * three DAL queries from the window type and level. FillTrialBalanceReportSC then maps the rows,
 * replacing null amounts with 0 and splitting each account's balance into a net debit or a net
 * credit. Excel and Text output is serialized straight into DataStream, while other outputs go
 * through the empty-data check and BLLCompressor. The zoom method always uses the group zoom
 * query.
 */
#region "NameSpaces Used"

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

#endregion "NameSpaces Used"

namespace BLL.Reports
{
    public sealed class TrialBalanceReportBLL
    {
        private UserSC CurrUserObj { get; set; }

        public TrialBalanceReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region "Get Data for Trial Balance Report"

        /// <summary>
        /// Instance state written by GetTotal; it holds the result of the last call, so concurrent
        /// calls on one instance would share it.
        /// </summary>
        private Double? Total;

      
        /// <summary>
        /// Works out (opening debit + debit) minus (opening credit + credit) using nullable
        /// arithmetic. Any null column makes the whole result null. For example, NOPDEBIT 100 with
        /// NDRAMT null gives a null DEBIT and so a null Total, not 100.
        /// </summary>
        private Double? GetTotal(DataRow dr)
        {
            Total = null;
            Double? DEBIT = BLLConverter.GetNullableDouble(dr, "NOPDEBIT") + BLLConverter.GetNullableDouble(dr, "NDRAMT");
            Double? CREDIT = BLLConverter.GetNullableDouble(dr, "NOPCREDIT") + BLLConverter.GetNullableDouble(dr, "NCRAMT");
            Total = DEBIT - CREDIT;
            return Total;
        }
       
        public ServiceResponse GetDataForTrialBalanceReport(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            ServiceResponse sResponse = new ServiceResponse();
            DataTable dtRecord = null;
            ListContainer EntityList = new ListContainer();
            ReportTrialBalanceDAL rDal = new ReportTrialBalanceDAL(CurrUserObj);
            // The TrialBalanceReport window always uses the detail query. Any other window uses
            // the sub-group query when nlevel is exactly 1 and the group query for every other
            // level, including 0.
            if (vTrialBalanceReportParamSC.CurrWindowType == WindowType.TrialBalanceReport)
                dtRecord = rDal.GetataForTrialBalanceReport(vTrialBalanceReportParamSC);
            else
            {
                if (vTrialBalanceReportParamSC.nlevel == 1)
                {
                    dtRecord = rDal.GetataForSubGroupTrialBalanceReport(vTrialBalanceReportParamSC);
                }
                else
                    dtRecord = rDal.GetataForGroupTrialBalanceReport(vTrialBalanceReportParamSC);
            }
            // The rows are mapped before output type is checked, so both output paths carry the
            // same list; with zero rows that list is null.
            List<TrialBalanceReportSC> vXtraTrialBalanceReportList = FillTrialBalanceReportSC(dtRecord);
            EntityList.Add(vXtraTrialBalanceReportList);
            //entity list with decimal
            if (vTrialBalanceReportParamSC.REPORTOUTPUTTYPE == ReportOutputType.Excel || vTrialBalanceReportParamSC.REPORTOUTPUTTYPE == ReportOutputType.Text)
            {
                // Excel and Text output skips the empty-data message and the compressor. It
                // returns a fresh response whose DataStream is set directly by
                // SerializationHelper, and sResponse is left unused.
                ServiceResponse sr = new ServiceResponse();
                sr.DataStream = SerializationHelper.Serialize(EntityList);
                return sr;
            }
            else
            {
                // Only non-file output raises the "No Data found" message, and here it comes after
                // the rows have already been mapped.
                if (dtRecord == null || dtRecord.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                return sResponse = BLLCompressor.Serialize(ref EntityList);
            }
        }

        /// <summary>
        /// Same flow as the screen path of the main report, but it always runs the group zoom
        /// query, whatever the window type or level.
        /// </summary>
        public ServiceResponse GetDataForTrialBalanceReportZoom(TrialBalanceReportParamSC vTrialBalanceReportParamSC)
        {
            ServiceResponse sResponse = new ServiceResponse();
            DataTable dtRecord = null;
            ListContainer EntityList = new ListContainer();
            ReportTrialBalanceDAL rDal = new ReportTrialBalanceDAL(CurrUserObj);

            dtRecord = rDal.GetataForGroupTrialBalanceReportZoom(vTrialBalanceReportParamSC);

            if (dtRecord == null || dtRecord.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            List<TrialBalanceReportSC> vXtraTrialBalanceReportList = FillTrialBalanceReportSC(dtRecord);
            EntityList.Add(vXtraTrialBalanceReportList);


            sResponse = BLLCompressor.Serialize(ref EntityList);
            return sResponse;
        }

        #endregion "Get Data for Trial Balance Report"

        #region "Fill Data in XtraTrialBalanceReportSC"

        /// <summary>
        /// Zero rows give null instead of an empty list.
        /// </summary>
        private List<TrialBalanceReportSC> FillTrialBalanceReportSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0) return null;

            List<TrialBalanceReportSC> lst = null;

            // Null opening and period amounts are stored as 0. The balance is (NOPDEBIT + NDRAMT)
            // minus (NOPCREDIT + NCRAMT): a positive balance goes to NNETDRAMT and a negative one
            // to NNETCRAMT as its absolute value. For example, 500 + 200 − (100 + 900) = −300
            // gives NNETDRAMT 0 and NNETCRAMT 300. A zero balance leaves both at 0.
            lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
            new TrialBalanceReportSC
            {
                CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                NOPDEBIT = (BLLConverter.GetNullableDouble(dr, "NOPDEBIT") == null) ? 0 : BLLConverter.GetNullableDouble(dr, "NOPDEBIT"),
                NOPCREDIT = (BLLConverter.GetNullableDouble(dr, "NOPCREDIT") == null) ? 0 : BLLConverter.GetNullableDouble(dr, "NOPCREDIT"),
                NDRAMT = (BLLConverter.GetNullableDouble(dr, "NDRAMT") == null) ? 0 : BLLConverter.GetNullableDouble(dr, "NDRAMT"),
                NCRAMT = (BLLConverter.GetNullableDouble(dr, "NCRAMT") == null) ? 0 : BLLConverter.GetNullableDouble(dr, "NCRAMT"),
                NNETDRAMT = (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) > 0) ? (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT"))) : 0,
                NNETCRAMT = (BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT")) < 0) ? Math.Abs(BLLConverter.GetDouble(dr, "NOPDEBIT") + BLLConverter.GetDouble(dr, "NDRAMT") - (BLLConverter.GetDouble(dr, "NOPCREDIT") + BLLConverter.GetDouble(dr, "NCRAMT"))) : 0,
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CLDCODE = BLLConverter.GetString(dr, "cldclientcode"),
                CCLIENTSTATUS = BLLConverter.GetString(dr, "cdpstatus"),
                nlevelno = BLLConverter.TryGetInt32(dr, "nlevelno")
            }
             ).ToList();

            return lst;
        }

        #endregion "Fill Data in XtraTrialBalanceReportSC"
    }
}
