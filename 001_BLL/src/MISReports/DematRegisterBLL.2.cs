/*
 * Produces the demat register report. GetDataForDematReg stamps the request with the branch-login
 * flag, financial year and login name from the current user, then fetches rows through
 * rptDematRegDAL. FillDataForDematReg maps those rows into a list that BLLCompressor serializes
 * into the response. FillListForClientDematReg is a separate public mapper for client selection
 * rows and is not on this path. Both mappers return null for a table with no rows.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BelmeRa.DAL.MISReport;
using BelmeRa.Model.Authentication;

#endregion

namespace BLL.MISReports
{
    public sealed class DematRegisterBLL
    {
        #region Properties...
        /// <summary>
        /// Get or set Current User Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor...
        /// <summary>
        /// Keeps the user whose branch flag, financial year and login name are copied into every
        /// demat register request.
        /// </summary>
        public DematRegisterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods...

        public ServiceResponse GetDataForDematReg(ReportDematRegParamSC vReportDematRegParamSC)
        {
            ServiceResponse response = new ServiceResponse();
            DataTable mDataTable = null;
            ListContainer listContainer = new ListContainer();
            List<ReportDematRegisterSC> vReportDematRegister = null;
            DAL.MISReport.rptDematRegDAL vDematRegDAL = new DAL.MISReport.rptDematRegDAL(CurrUserObj);
            // These three assignments overwrite whatever the caller put in the same fields, and
            // because the parameter object itself is changed, the caller sees the new values after
            // the call. IsBranchLogin is true only for the exact string "Y"; "y", "N" or null give
            // false.
            vReportDematRegParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y") ? true : false;
            vReportDematRegParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportDematRegParamSC.UserName = CurrUserObj.LoginName;
            mDataTable = vDematRegDAL.GetDataForDematReg(vReportDematRegParamSC);
            // Here the empty-table check comes before mapping, unlike in the courier and ageing
            // reports.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            vReportDematRegister = FillDataForDematReg(mDataTable);
            listContainer.Add(vReportDematRegister);
            response = BLLCompressor.Serialize(ref listContainer);
            return response;
        }

        /// <summary>
        /// Maps each row to one SelectedClientSC in row order. Opening and closing dates go through
        /// the nullable date getter, so those fields can carry no value rather than a fixed date.
        /// </summary>
        public static List<SelectedClientSC> FillListForClientDematReg(DataTable vDataTable)
        {
            List<SelectedClientSC> items = new List<SelectedClientSC>();
            if (vDataTable.Rows.Count == 0) return null;
            items = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nfirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cbranchcode"),
                cFamilyCode = BLLConverter.GetString(dr, "CFAMILYCODE"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                cClientStatus = BLLConverter.GetString(dr, "cclientstatus"),

            }).ToList();

            return items;
        }
        /// <summary>
        /// Quantities and the setup, close and receipt dates are read as nullable values.
        /// NFIRMNUMBER and NDEMATREQUESTNUMBER are 32-bit integers, and NRTAID is a non-nullable
        /// double. CALLQTYFLAG is the only column read through TryGetString rather than GetString.
        /// </summary>
        public static List<ReportDematRegisterSC> FillDataForDematReg(DataTable vDataTable)
        {
            List<ReportDematRegisterSC> items = new List<ReportDematRegisterSC>();
            if (vDataTable.Rows.Count == 0) return null;
            items = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDematRegisterSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                NDEMATREQQTY = BLLConverter.GetNullableDouble(dr, "NDEMATREQQTY"),
                NDEMATACCEPTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATACCEPTEDQTY"),
                NPENDQTY = BLLConverter.GetNullableDouble(dr, "NPENDQTY"),
                NDEMATREJECTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATREJECTEDQTY"),
                DDRNSETUPDATE = BLLConverter.GetNullableDateTime(dr, "DDRNSETUPDATE"),
                DCLOSEDATE = BLLConverter.GetNullableDateTime(dr, "DCLOSEDATE"),
                Ddateofreceipt = BLLConverter.GetNullableDateTime(dr, "Ddateofreceipt"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                CCLIENTSTATUS = BLLConverter.GetString(dr, "CCLIENTSTATUS"),
                CALLQTYFLAG = BLLConverter.TryGetString(dr, "CALLQTYFLAG"),
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                NRTAID = BLLConverter.GetDouble(dr, "NRTAID"),

                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),

            }).ToList();

            return items;
        }
       
        #endregion
    }
}
