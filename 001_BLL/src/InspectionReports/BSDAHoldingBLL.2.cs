/*
 * Produces the BSDA holding report. The criteria object goes to BSDAHoldingDAL, and the DataTable
 * it returns is mapped row by row into BSDAHoldingSC objects. That list is put in a ListContainer,
 * which BLLCompressor serializes into the ServiceResponse. The only state is the user object from
 * the constructor, and it is handed to the DAL on each call.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;

using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Authentication;

using DAL;
using DAL.InspectionReports;

namespace BLL.InspectionReports
{
    /// <summary>
    /// This class is used for Strictly For BSDAHolding
    /// </summary>
    public sealed class BSDAHoldingBLL
    {
        /// <summary>
        /// User context handed to BSDAHoldingDAL on each fetch; only the constructor assigns it.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }


        public BSDAHoldingBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// It fetch the data for BSDA Holdings Reports according to criteria
        /// </summary>
        /// <param name="vBSDAHoldingSC">SC class Object</param>
        /// <returns></returns>
        public ServiceResponse GetDataForBSDAHolding(BSDAHoldingSC vBSDAHoldingSC)
        {
            List<BSDAHoldingSC> mLstBSDAHoldingSC = null;
            BSDAHoldingDAL mBSDAHolding = new BSDAHoldingDAL(CurrUserObj);
            ServiceResponse oServiceResponse = null;
            DataTable mDataTable = null;

            ListContainer mListContainer = new ListContainer();

            mDataTable = mBSDAHolding.GetDataForBSDAHolding(vBSDAHoldingSC);
            // A null or empty table is reported through DALException.SendMessage with a criteria
            // message before any mapping is attempted.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For these criteria");

            // Each row becomes one BSDAHoldingSC, so the list keeps the DAL's row order.
            mLstBSDAHoldingSC = FillBSDAHolding(mDataTable);
            mListContainer.Add(mLstBSDAHoldingSC);


            return oServiceResponse = BLLCompressor.Serialize(ref mListContainer);

        }


        /// <summary>
        /// Reads columns by name through BLLConverter: codes and names as strings, NVAL,
        /// NDEBTHOLDING and NTOTAL as doubles, and DHOLDINGDATE as a DateTime. Zero rows give null
        /// rather than an empty list.
        /// </summary>
        private List<BSDAHoldingSC> FillBSDAHolding(DataTable mDataTable)
        {


            List<BSDAHoldingSC> mListBSDAHoldingSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mListBSDAHoldingSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new BSDAHoldingSC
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
                     NTOTAL = BLLConverter.GetDouble(dr, "NTOTAL")
                 }
                ).ToList();

        }

    }
}
