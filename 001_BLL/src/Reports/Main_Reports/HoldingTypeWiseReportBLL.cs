#region File Description
// File           : BelmeRa.BLL.Reports.Main_Reports.HoldingTypeWiseReportBLL.cs
// Date           : 06-11-2010
#endregion

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Reports.Main_Reports;
using System.Data;
using Model.Utilities;
using DAL;


namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Serves the holdings-by-holding-type report in two steps. GetHoldingTypeDetails loads the
    /// holding types and turns them into a combo box source built from their description and number
    /// columns. GetHoldingTypeWiseData runs the filtered query and maps its first result table into
    /// HoldingTypewiseDetailsSC records. Both use HoldingTypeWiseReportDAL built with the user
    /// passed to the constructor. Both return a ListContainer holding a single item, compressed
    /// through BLLCompressor.
    /// </summary>
    public sealed class HoldingTypeWiseReportBLL
    {
        #region Public Methods

        /// <summary>
        /// Handed to each DAL instance.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public HoldingTypeWiseReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;

        }
        /// <summary>
        /// To get Holding Type Details
        /// </summary>
        public ServiceResponse GetHoldingTypeDetails()
        {
            ServiceResponse loServiceResponse = null;
            DataTable mDataTable = null;
            ListContainer loList = new ListContainer();
            ComboBoxSource loComboBoxSource = new ComboBoxSource();

            BelmeRa.DAL.Reports.HoldingTypeWiseReportDAL mHoldingTypeWiseReportDAL= new BelmeRa.DAL.Reports.HoldingTypeWiseReportDAL(CurrUserObj);
            mDataTable = mHoldingTypeWiseReportDAL.GetHoldingTypeDetails();


            // A null or empty holding-type table is reported with its own message, distinct from
            // the one used for the data query.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For Holding Type Combo");

            // The description and number column names passed here must match the columns the
            // holding-type query returns.
            loComboBoxSource = BLLHelper.FillComboBoxSource(mDataTable, "CHOLDINGTYPEDESCRIPTION", "NHOLDINGTYPE");
            loList.Add(loComboBoxSource);
            loServiceResponse = BLLCompressor.Serialize<ListContainer>(ref loList);
            return loServiceResponse;

        }


        /// <summary>
        /// To get Holding Type wise Details
        /// </summary>
        public ServiceResponse GetHoldingTypeWiseData(HoldingTypeWiseReportSC vHoldingTypeWiseReportSC)
        {
            ServiceResponse loServiceResponse = null;
            // Holds the whole DataSet; only its first table is read below and any other tables are
            // ignored.
            DataSet mDataTable = null;
            ListContainer loList = new ListContainer();
            List<HoldingTypewiseDetailsSC> loHoldingTypewiseDetailsSCLIST = null;
            BelmeRa.DAL.Reports.HoldingTypeWiseReportDAL mHoldingTypeWiseReportDAL = new BelmeRa.DAL.Reports.HoldingTypeWiseReportDAL(CurrUserObj);
            mDataTable = mHoldingTypeWiseReportDAL.GetHoldingTypeWiseData(vHoldingTypeWiseReportSC);


            // The first table is checked for null or no rows before mapping.
            if (mDataTable.Tables[0] == null || mDataTable.Tables[0].Rows.Count == 0)
            {
                DALException.SendMessage("No Data Found");
            }

            loHoldingTypewiseDetailsSCLIST = FillHoldingDetails(mDataTable.Tables[0]);
            loList.Add(loHoldingTypewiseDetailsSCLIST);
            // Unlike the ledger and demat reports, this one has no plain-serialized export path;
            // the container is always compressed.
            loServiceResponse = BLLCompressor.Serialize<ListContainer>(ref loList);
            return loServiceResponse;
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// To fill Holding Detail
        /// </summary>
        private static List<HoldingTypewiseDetailsSC> FillHoldingDetails(DataTable dataTable)
        {
            List<HoldingTypewiseDetailsSC> loList = null;
            // Returns null for zero rows, a case GetHoldingTypeWiseData has already checked.
            if (dataTable.Rows.Count == 0)
                return null;
            //Linq To fill            
            loList = (from dr in dataTable.Rows.Cast<DataRow>()
                      select new HoldingTypewiseDetailsSC
                      {
                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                          CCLIENTBOID = BLLConverter.GetString(dr, "cclientboid"),
                          CCLIENTNAME = BLLConverter.GetString(dr, "cclientname"),
                          CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                          CISINCODE = BLLConverter.GetString(dr, "cisincode"),
                          CISINSHORTNAME = BLLConverter.GetString(dr, "cisinshortname"),
                          CSETTLEMENTID = BLLConverter.GetString(dr, "csettlementid"),
                          NHOLDINGQTY = BLLConverter.GetDouble(dr, "nholdingqty"),
                          NRATE = BLLConverter.GetDouble(dr, "nrate"),
                          NAMT = BLLConverter.GetDouble(dr, "namt"),

                          CSECURITYTYPEDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                          cisinlisteddescription = BLLConverter.GetString(dr, "cisinlisteddescription"),
                          CSTATUS = BLLConverter.GetString(dr, "cstatus"),
                          CSUBSTATUS = BLLConverter.GetString(dr, "csubstatus"),
                          CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                          CCLIENTSTATUS = BLLConverter.GetString(dr, "cclientstatus"),
                          CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                          CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                          CLDCLIENTCODE = BLLConverter.GetString(dr, "cldclientcode"),
                          cgroupcode = BLLConverter.GetString(dr, "cgroupcode"),

                         


                      }).ToList();

            return loList;
        }
        #endregion
    }
}
