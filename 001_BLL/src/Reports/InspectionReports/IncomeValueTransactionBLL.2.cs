/*
 * Supplies the income value transaction inspection report. GetDataForIncomeValueTransaction hands
 * the criteria to IncomeValueTransactionDAL for the current user and checks that rows came back.
 * It then maps each row into an IncomeValueTransactionSC with FillIncomeValueList, adds the list
 * to a ListContainer and returns that container serialized by BLLCompressor. Client identity,
 * address, occupation, birth date and quantity fields all travel in the same object.
 */
using DAL;
using DAL.Reports.InspectionReports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.InspectionReports;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports.InspectionReports
{
    public sealed class IncomeValueTransactionBLL
    {
        /// <summary>
        /// Kept from the constructor and used only to create the IncomeValueTransactionDAL
        /// instance.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public IncomeValueTransactionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForIncomeValueTransaction(IncomeValueTransactionSC vIncomeValueTransactionSC)
        {
            List<IncomeValueTransactionSC> datasetList = null;
            IncomeValueTransactionDAL ldalObject = null;
            ListContainer lResult = new ListContainer();
            ServiceResponse response = null;
            DataTable mDataTable = null;


            ldalObject = new IncomeValueTransactionDAL(CurrUserObj);
            mDataTable = ldalObject.GetDataForIncomeValueTransaction(vIncomeValueTransactionSC);
            // A null or empty table is reported with the message "No Data Found For these
            // criteria" before any mapping takes place.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For these criteria");
            datasetList = FillIncomeValueList(mDataTable);
            lResult.Add(datasetList);
            response = BLLCompressor.Serialize(ref lResult);
            return response;
        }


        /// <summary>
        /// Maps each row to one IncomeValueTransactionSC in table order. Column names match the
        /// property names throughout, and an empty table gives null instead of an empty list.
        /// </summary>
        private List<IncomeValueTransactionSC> FillIncomeValueList(DataTable mDataTable)
        {
            List<IncomeValueTransactionSC> datasetList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            datasetList =
                (from dr in mDataTable.Rows.Cast<DataRow>()
                 select new IncomeValueTransactionSC()
                 {
                     // NFIRMNUMBER is read as an Int32 and DTRANSACTIONDATE through the plain
                     // GetDateTime. The identifying, category and address fields that follow are
                     // read as strings.
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                     CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     CAIDESCRIPTION = BLLConverter.GetString(dr, "CAIDESCRIPTION"),
                     CCATEGORYDESC = BLLConverter.GetString(dr, "CCATEGORYDESC"),
                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                     CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                     CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                     CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                     CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                     CCUSTOMEROCCUPATIONTYPE = BLLConverter.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                     DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                     NAGENOW = BLLConverter.GetNullableInt32(dr, "NAGENOW"),
                     NCREDITQTY = BLLConverter.GetDouble(dr, "NCREDITQTY"),
                     NDEBITQTY = BLLConverter.GetDouble(dr, "NDEBITQTY"),
                     NVAL = BLLConverter.GetDouble(dr, "NVAL"),
                 }).ToList();
            return datasetList;
        }


    }
}
