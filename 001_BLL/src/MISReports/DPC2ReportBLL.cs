/*
 * Serves the corporate-action report and its customer-status choices, each through a fresh
 * DPC2ReportDAL built with the current user. GetDataForDPC2 maps the fetched rows into
 * DPC2ReportSC records and compresses them only when rows exist. GetCutomerStatusData turns the
 * status table into a ComboBoxSource from the CCUSTOMERSTATUS and NCUSTOMERSTATUSCODE columns.
 * Both results travel as a single-item container packed by BLLCompressor.
 */
using DAL;
using DAL.MISReport;
using Model;
using Model.MISReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    public sealed class DPC2ReportBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #region Contructor
        public DPC2ReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public Model.ServiceResponse GetDataForDPC2(Model.MISReports.DPC2ReportSC vDPC2ReportSC)
        {
            Model.ServiceResponse ServiceResponseOutput = null;
            Model.ListContainer ListContainerOutput = new ListContainer();

            List<Model.MISReports.DPC2ReportSC> vDPC2List = null;
            System.Data.DataTable vDataTable = null;

            DAL.MISReport.DPC2ReportDAL vrptDPC2DAL = new DAL.MISReport.DPC2ReportDAL(CurrUserObj);

            vDataTable = vrptDPC2DAL.GetDataForDPC2(vDPC2ReportSC);
            // Mapping runs before the emptiness check, so a zero-row table puts a null list into
            // the container.
            vDPC2List = fillList(vDataTable);
            ListContainerOutput.Add(vDPC2List);
            // Serialize runs only in the else branch. When the table is empty and SendMessage
            // returns, this method returns null.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            else
            {
                ServiceResponseOutput = BLLCompressor.Serialize(ref ListContainerOutput);
            }

            return ServiceResponseOutput;
        }

        public Model.ServiceResponse GetCutomerStatusData()
        {
            Model.ServiceResponse ServiceResponseOutput = null;
            Model.ListContainer ListContainerOutput = new ListContainer();

            List<Model.MISReports.DPC2CustomerStatusSC> vrptCutomerStatusDataList = null;
            System.Data.DataTable vDataTable = null;
            // This instance is replaced by the one FillComboBoxSource returns.
            Model.ComboBoxSource vReportDPC2Combo = new ComboBoxSource();

            DAL.MISReport.DPC2ReportDAL vrptDPC2DAL = new DAL.MISReport.DPC2ReportDAL(CurrUserObj);

            vDataTable = vrptDPC2DAL.GetCutomerStatusData();
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For Holding Type Combo");


            // Builds the status choices from the CCUSTOMERSTATUS and NCUSTOMERSTATUSCODE columns
            // of the fetched table.
            vReportDPC2Combo = BLLHelper.FillComboBoxSource(vDataTable, "CCUSTOMERSTATUS", "NCUSTOMERSTATUSCODE");

            ListContainerOutput.Add(vReportDPC2Combo);
            ServiceResponseOutput = BLLCompressor.Serialize(ref ListContainerOutput);

            return ServiceResponseOutput;
        }


        #region private List<Model.MISReports.DPC2ReportSC> fillList(System.Data.DataTable mDataTable)
        /// <summary>
        /// Returns null for zero rows. NDIVINTAMT and NDIVVALUE are read through GetInt32, and
        /// DSETUPDATE through GetDateTime rather than a nullable reader.
        /// </summary>
        private List<Model.MISReports.DPC2ReportSC> fillList(System.Data.DataTable mDataTable)
        {
            List<Model.MISReports.DPC2ReportSC> list = null;
            if (mDataTable.Rows.Count == 0) return null;

            list = mDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.MISReports.DPC2ReportSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CCATYPEDESC = BLLConverter.GetString(dr, "CCATYPEDESC"),
                CISINISSUERNAME = BLLConverter.GetString(dr, "CISINISSUERNAME"),
                CISINSECTYPE = BLLConverter.GetString(dr, "CISINSECTYPE"),

                NDIVINTAMT = BLLConverter.GetInt32(dr, "NDIVINTAMT"),
                NDIVVALUE = BLLConverter.GetInt32(dr, "NDIVVALUE"),
                CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
                CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE")
            }).ToList();

            return list;
        }

        #endregion
    }
}
