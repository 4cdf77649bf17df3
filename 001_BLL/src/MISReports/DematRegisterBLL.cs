/*
 * Builds the share dematerialisation register. It stamps the request parameters with the current
 * user's branch-login flag, financial year and login name, then fetches the table from
 * rptDematRegDAL. The rows are mapped into ReportDematRegisterSC records and returned in a
 * compressed ServiceResponse. The two static mappers need no instance and can also serve other
 * callers. Both return null rather than an empty list when the table has no rows.
 */
using DAL;
using DAL.MISReport;
using Model;
using Model.MISReports;
using Model.Reports;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    public sealed class DematRegisterBLL
    {
        /// <summary>
        /// User context that supplies the branch flag, financial year and login name written into
        /// each request.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #region Contructor
        public DematRegisterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region public ServiceResponse GetDataForDematReg(Model.MISReports.ReportDematRegParamSC vReportDematRegParamSC)
        public Model.ServiceResponse GetDataForDematReg(Model.MISReports.ReportDematRegParamSC vReportDematRegParamSC)
        {
            Model.ServiceResponse ServiceResponseOutput = new ServiceResponse();
            System.Data.DataTable vDataTable = null;
            Model.ListContainer ListContainerOutput = new ListContainer();
            List<Model.MISReports.ReportDematRegisterSC> vDematReport = null;

            DAL.MISReport.rptDematRegDAL vreportDAL = new DAL.MISReport.rptDematRegDAL(CurrUserObj);
            // Overwrites any caller-supplied values. IsBranchLogin is true only when the user's
            // flag is exactly "Y"; "y", "N" or null all give false.
            vReportDematRegParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y" ? true : false);
            vReportDematRegParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportDematRegParamSC.UserName = CurrUserObj.LoginName;
            vDataTable = vreportDAL.GetDataForDematReg(vReportDematRegParamSC);

            // The no-data message is raised before mapping. A zero-row table still reaches
            // FillDataForDematReg, which returns null.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            vDematReport = FillDataForDematReg(vDataTable);

            ListContainerOutput.Add(vDematReport);
            // The container is passed by ref to the compressor, which produces the response
            // returned to the caller.
            ServiceResponseOutput = BLLCompressor.Serialize(ref ListContainerOutput);

            return ServiceResponseOutput;
        }
        #endregion

        #region public static List<SelectedClientSC> FillListForClientDematReg(System.Data.DataTable vDataTable)
        /// <summary>
        /// Maps client rows into SelectedClientSC records. The empty list created first is
        /// discarded: zero rows return null and otherwise the LINQ result replaces it. Opening and
        /// closing dates are read as nullable, so a missing date stays null instead of taking a
        /// default.
        /// </summary>
        public static List<SelectedClientSC> FillListForClientDematReg(System.Data.DataTable vDataTable)
        {
            List<SelectedClientSC> SelectedClients = new List<SelectedClientSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            SelectedClients = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new SelectedClientSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nfirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cbranchcode"),
                cFamilyCode = BLLConverter.GetString(dr, "CFAMILYCODE"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                cClientStatus = BLLConverter.GetString(dr, "cclientstatus")
            }).ToList();

            return SelectedClients;
        }
        #endregion

        #region public static List<Model.MISReports.ReportDematRegisterSC> FillDataForDematReg(System.Data.DataTable vDataTable)
        /// <summary>
        /// Maps each register row one-to-one, in table order. Requested, accepted, pending and
        /// rejected quantities are nullable doubles, so an absent quantity is kept apart from zero.
        /// CALLQTYFLAG is the only column read through TryGetString rather than GetString.
        /// </summary>
        public static List<Model.MISReports.ReportDematRegisterSC> FillDataForDematReg(System.Data.DataTable vDataTable)
        {
            List<Model.MISReports.ReportDematRegisterSC> DematReport = new List<Model.MISReports.ReportDematRegisterSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            DematReport = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.MISReports.ReportDematRegisterSC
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
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                CCLIENTSTATUS = BLLConverter.GetString(dr, "CCLIENTSTATUS"),
                CALLQTYFLAG = BLLConverter.TryGetString(dr, "CALLQTYFLAG")
            }).ToList();

            return DematReport;
        }
        #endregion
    }
}
