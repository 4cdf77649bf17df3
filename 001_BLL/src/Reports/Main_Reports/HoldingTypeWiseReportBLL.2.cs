/*
 * Supplies two holding-type reports as serialized, compressed ListContainer payloads.
 * GetHoldingTypeDetails turns the holding-type lookup table into a ComboBoxSource for a selection
 * list. GetHoldingTypeWiseData passes the chosen criteria to the data layer and maps the first
 * returned table into HoldingTypewiseDetailsSC rows through FillHoldingDetails. In each case an
 * empty result goes through DALException.SendMessage before mapping.
 */
using BelmeRa.DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Main_Reports
{
    public sealed class HoldingTypeWiseReportBLL
    {
        #region Property
        /// <summary>
        /// Caller identity passed to every HoldingTypeWiseReportDAL instance this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor
        public HoldingTypeWiseReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Takes no criteria: it always loads the full holding-type list for a combo box.
        /// </summary>
        public ServiceResponse GetHoldingTypeDetails()
        {
            ServiceResponse lServiceResponse = null;
            DataTable lDataTable = null;
            ListContainer lListContainer = new ListContainer();
            ComboBoxSource lComboBoxSource = new ComboBoxSource();
            HoldingTypeWiseReportDAL lHoldingTypeWiseReportDAL = new HoldingTypeWiseReportDAL(this.CurrUserObj);
            lDataTable = lHoldingTypeWiseReportDAL.GetHoldingTypeDetails();
            // Handles both a null table and a table with no rows with the same message.
            if (lDataTable == null || lDataTable.Rows.Count == 0 )
                DAL.DALException.SendMessage("No Data Found For Holding Type Combo");
            // The combo items come from the CHOLDINGTYPEDESCRIPTION and NHOLDINGTYPE columns of
            // the lookup table.
            lComboBoxSource = BLLHelper.FillComboBoxSource(lDataTable, "CHOLDINGTYPEDESCRIPTION", "NHOLDINGTYPE");
            lListContainer.Add(lComboBoxSource);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        public ServiceResponse GetHoldingTypeWiseData(HoldingTypeWiseReportSC vHoldingTypeWiseReportSC)
        {
            ServiceResponse lServiceResponse = null;
            DataSet lDataSet = null;
            ListContainer lListContainer = new ListContainer();
            List<HoldingTypewiseDetailsSC> lHoldingTypewiseDetailsSCList = null;
            HoldingTypeWiseReportDAL lHoldingTypeWiseReportDAL = new HoldingTypeWiseReportDAL(this.CurrUserObj);
            lDataSet = lHoldingTypeWiseReportDAL.GetHoldingTypeWiseData(vHoldingTypeWiseReportSC);
            // Only the first table of the returned DataSet is checked and used, and any further
            // tables are ignored.
            if (lDataSet.Tables[0] == null || lDataSet.Tables[0].Rows.Count == 0)
            {
                DAL.DALException.SendMessage("No Data Found");
            }
            // When the table is empty, FillHoldingDetails returns null, and that null is what goes
            // into the container.
            lHoldingTypewiseDetailsSCList = FillHoldingDetails(lDataSet.Tables[0]);
            lListContainer.Add(lHoldingTypewiseDetailsSCList);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        /// <summary>
        /// Projects each row into one HoldingTypewiseDetailsSC in row order. It returns null, not
        /// an empty list, when there are no rows. Quantities, rates and amounts are read as
        /// doubles, and every other field is read as a string, except the firm number, which is
        /// read as an integer.
        /// </summary>
        private static List<HoldingTypewiseDetailsSC> FillHoldingDetails(DataTable dataTable)
        {
            List<HoldingTypewiseDetailsSC> lSCList = null;
            if (dataTable.Rows.Count == 0)
                return null;
            lSCList = (from DataRow dr in dataTable.Rows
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
                           citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                           cClientPOA = BLLConverter.GetString(dr, "cClientPOA")
                       }
                    ).ToList<HoldingTypewiseDetailsSC>();
            return lSCList;
        }
        #endregion
    }
}
