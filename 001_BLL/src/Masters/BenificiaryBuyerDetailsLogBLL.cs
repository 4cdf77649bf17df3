/*
 * Reads the log of off-market buyer registrations for the current user. GetOffmktBuyersRegData
 * gets a DataTable from BenificiaryBuyerDetailsLogDAL for a firm and client BO id, and calls
 * DALException.SendMessage with a no-data text when the table is null or empty. It then maps the
 * rows to BenificiaryBuyerDetailsLogSC objects with BLLConverter and serializes the list in a
 * ListContainer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public sealed class BenificiaryBuyerDetailsLogBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors

        public BenificiaryBuyerDetailsLogBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion 

        /// <summary>
        /// GetOffmktBuyersRegData
        /// </summary>
        /// <param name="tnfirmnumber"></param>
        /// <param name="tcClientBoid"></param>
        /// <returns></returns>
        public ServiceResponse GetOffmktBuyersRegData(int tnfirmnumber, string tcClientBoid)
        {
            ServiceResponse mServiceResponse = null;
            DataTable dt = null;
            ListContainer lListContainer = new ListContainer();
            List<BenificiaryBuyerDetailsLogSC> mBenificiaryBuyerDetailsLogSC = null;
            BelmeRa.DAL.Masters.BenificiaryBuyerDetailsLogDAL lBenificiaryBuyerDetailsLogDAL = new BelmeRa.DAL.Masters.BenificiaryBuyerDetailsLogDAL(CurrUserObj);
            dt = lBenificiaryBuyerDetailsLogDAL.GetOffmktBuyersRegData(tnfirmnumber, tcClientBoid);
            // A null table or one with zero rows is reported through SendMessage before mapping
            // starts.
            if (dt == null || dt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            mBenificiaryBuyerDetailsLogSC = FillOffmktBuyersRegData(dt);
            lListContainer.Add(mBenificiaryBuyerDetailsLogSC);
            mServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// FillOffmktBuyersRegData
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        public static List<BenificiaryBuyerDetailsLogSC> FillOffmktBuyersRegData(DataTable mDataTable)
        {
            List<BenificiaryBuyerDetailsLogSC> mBenificiaryBuyerDetailsLogSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            if (mDataTable.Rows.Count > 0)
            {
                mBenificiaryBuyerDetailsLogSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new BenificiaryBuyerDetailsLogSC()
                {
                    NFIRMNUMBER= BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID= BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBUYERBOID = BLLConverter.GetString(dr, "CBUYERBOID"),
                    CBUYERBOTYPE= BLLConverter.GetString(dr, "CBUYERBOTYPE"),
                    CBUYERPANEXMPTIONFLAG = BLLConverter.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                    CBUYERPAN = BLLConverter.GetString(dr, "CBUYERPAN"),
                    CUPLOADSTATUS = BLLConverter.GetString(dr, "CUPLOADSTATUS")
                }).ToList();
            }

            return mBenificiaryBuyerDetailsLogSC;
        }
    }
}
