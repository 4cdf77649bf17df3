/*
 * Returns holding data for the current user. GetDataForBSDAHolding hands the criteria to
 * BSDAHoldingDAL, built with the user stored by the constructor. FillBSDAHolding maps every row of
 * the resulting DataTable into a BSDAHoldingSC, and the list is returned serialized inside a
 * ListContainer by BLLCompressor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Authentication;
using System.Data;
using Model;
using Model.InspectionReports;
using DAL;

namespace BLL.InspectionReports
{
    public sealed class BSDAHoldingBLL
    {
        /// <summary>
        /// User passed to the DAL object created for each request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BSDAHoldingBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForBSDAHolding(BSDAHoldingSC vBSDAHoldingSC)
        {
            List<BSDAHoldingSC> vList = null;
            DAL.InspectionReports.BSDAHoldingDAL vBLL = new DAL.InspectionReports.BSDAHoldingDAL(this.CurrUserObj);
            ServiceResponse vServiceResponse = null;
            DataTable vDataTable = null;
            ListContainer vListContainer = new ListContainer();

            // The criteria object goes to the DAL unchanged, and result rows come back as the same
            // BSDAHoldingSC type.
            vDataTable = vBLL.GetDataForBSDAHolding(vBSDAHoldingSC);
            // An empty or missing result is passed to DALException.SendMessage with a fixed
            // message before mapping.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found For these criteria");

            vList = FillBSDAHolding(vDataTable);
            vListContainer.Add(vList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        private List<BSDAHoldingSC> FillBSDAHolding(DataTable mDataTable)
        {
            List<BSDAHoldingSC> vList = null;
            // Returns null, not an empty list, when the table has no rows.
            if (mDataTable.Rows.Count == 0)
                return null;

            // Builds one object per row in table order. Money and holding figures are read with
            // GetDouble, the holding date with GetDateTime and the codes as strings, each by its
            // column name.
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new BSDAHoldingSC()
                     {
                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         NVAL = BLLConverter.GetDouble(dr, "NVAL"),
                         CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                         CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                         CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                         CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                         DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                         NDEBTHOLDING = BLLConverter.GetDouble(dr, "NDEBTHOLDING"),
                         NTOTAL = BLLConverter.GetDouble(dr, "NTOTAL"),
                     }).ToList();
            return vList;
        }
    }
}
