/*
 * Builds the income and value transaction rows for an inspection report.
 * GetDataForIncomeValueTransaction hands the caller's criteria object to an
 * IncomeValueTransactionDAL created with the stored user, and gets back a DataTable. A null or
 * empty table is reported through DALException.SendMessage. Otherwise FillIncomeValueList maps
 * each row to an IncomeValueTransactionSC, and the resulting list goes into a ListContainer that
 * BLLCompressor serializes into the ServiceResponse. The same model type carries the criteria in
 * and the result rows out.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.Generic;
using DAL;
using BLL;
using Model;
using Model.Reports.InspectionReports;
using Model.Authentication;
using Model.Common;

namespace BLL.Reports.InspectionReports
{
    public sealed class IncomeValueTransactionBLL
    {
        /// <summary>
        /// Set once in the constructor and used only to build the DAL for each request.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public IncomeValueTransactionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForIncomeValueTransaction(IncomeValueTransactionSC vIncomeValueTransactionSC)
        {
            List<IncomeValueTransactionSC> mIncomeValueTransactionSC = null;
            DAL.Reports.InspectionReports.IncomeValueTransactionDAL mIncomeValueTransactionDAL = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse vServiceResponse = null;
            DataTable vDataTable = null;

            mIncomeValueTransactionDAL = new DAL.Reports.InspectionReports.IncomeValueTransactionDAL(CurrUserObj);
            vDataTable = mIncomeValueTransactionDAL.GetDataForIncomeValueTransaction(vIncomeValueTransactionSC);
            // Both a missing table and a table with zero rows lead to the same "No Data Found"
            // message.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found For these criteria");
            mIncomeValueTransactionSC = FillIncomeValueList(vDataTable);
            // This path uses Add for the list, where the client filter path uses AddCollection.
            mListContainer.Add(mIncomeValueTransactionSC);
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
  
        /// <summary>
        /// Copies each DataRow into a new IncomeValueTransactionSC, reading every field by its
        /// upper-case column name through BLLConverter.
        /// </summary>
        private List<IncomeValueTransactionSC> FillIncomeValueList(DataTable mDataTable)
        {
            List<IncomeValueTransactionSC> mListVerMgmt = null;
            // Zero rows give null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;
            // Date of birth and current age use the nullable getters, so those model fields can
            // hold no value. The firm number, the transaction date and the three quantity and
            // value figures use the non-nullable getters, and the quantities and value are read as
            // doubles. The LINQ query is deferred, and ToList builds every object at this point,
            // in the table's row order.
            mListVerMgmt = mDataTable.Rows.Cast<DataRow>().Select(dr => new IncomeValueTransactionSC
            {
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
                NVAL = BLLConverter.GetDouble(dr, "NVAL")

            }).ToList();

            return mListVerMgmt;
        }
    }
}
