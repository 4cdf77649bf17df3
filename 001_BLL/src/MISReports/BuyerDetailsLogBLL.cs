/*
 * Provides two buyer-related log reports for a firm. One gives off-market buyer registration data
 * for a client; the other gives DPU9 log data for a client within a date range. Each public method
 * gets a DataTable from the data layer and sends a fixed "No Data Found" message when the table is
 * null or empty. It then maps the rows to model objects and serializes them into a compressed
 * ServiceResponse. The mapping methods are public static and accept any table with the expected
 * columns.
 */
using DAL;
using static DAL.DALBase;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace BLL.MISReports
{
    public sealed class BuyerDetailsLogBLL
    {
        private UserSC CurrUserObj { get; set; }
        public BuyerDetailsLogBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// The current user is only passed to the data layer constructor; no branch, year or login
        /// fields are set here. Only the firm number and client id are sent on.
        /// </summary>
        public ServiceResponse GetOffmktBuyersRegData(int tnfirmnumber, string tcClientBoid)
        {
            ServiceResponse ssret = null;
            DataTable mDataTable = null;
            ListContainer list = new ListContainer();

            List<BuyerDetailsLogSC> mBuyerDetailsLogSC = null;

            BuyerDetailsLogDAL objDal = new BuyerDetailsLogDAL(CurrUserObj);

            mDataTable = objDal.GetOffmktBuyersRegData(tnfirmnumber, tcClientBoid);

            // The check runs before mapping, so the message is sent for a null table as well as
            // for a table with zero rows.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");

            mBuyerDetailsLogSC = FillOffmktBuyersRegData(mDataTable);
            list.Add(mBuyerDetailsLogSC);
            ssret = BLLCompressor.Serialize(ref list);

            return ssret;
        }
        /// <summary>
        /// Both dates go to the data layer as DateTime values, together with the client id.
        /// </summary>
        public ServiceResponse GetDPU9Data(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vClientboid)
        {
            ServiceResponse ssret = null;
            DataTable mDataTable = null;
            ListContainer list = new ListContainer();

            List<DPU9LogSC> mDPU9LogSC = null;

            BuyerDetailsLogDAL objDal = new BuyerDetailsLogDAL(CurrUserObj);

            mDataTable = objDal.GetDPU9Data(vFirmnumber, vFromdate,vTodate,vClientboid);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");

            mDPU9LogSC = FillDPU9Data(mDataTable);
            list.Add(mDPU9LogSC);
            ssret = BLLCompressor.Serialize(ref list);

            return ssret;
        }
        /// <summary>
        /// Returns null for an empty table. Otherwise it builds one object per row in table order,
        /// with the firm number as an integer and the buyer type, PAN exemption flag, PAN and
        /// upload status as strings.
        /// </summary>
        public static List<BuyerDetailsLogSC> FillOffmktBuyersRegData(DataTable mDataTable)
        {
            List<BuyerDetailsLogSC> lBuyerDetailsLogSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            lBuyerDetailsLogSC = mDataTable.Rows.Cast<DataRow>()
                                .Select(dr => new BuyerDetailsLogSC()
                                {
                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                    CBUYERBOID = BLLConverter.GetString(dr, "CBUYERBOID"),
                                    CBUYERBOTYPE = BLLConverter.GetString(dr, "CBUYERBOTYPE"),
                                    CBUYERPANEXMPTIONFLAG = BLLConverter.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                                    CBUYERPAN = BLLConverter.GetString(dr, "CBUYERPAN"),
                                    CUPLOADSTATUS = BLLConverter.GetString(dr, "CUPLOADSTATUS"),
                                }).ToList<BuyerDetailsLogSC>();

            return lBuyerDetailsLogSC;
        }
        /// <summary>
        /// Maps the wider DPU9 row. Sequence and batch numbers are read as doubles; the setup, link
        /// activation and OTP times are read through GetDateTime. Seller and buyer PAN exemption
        /// flags are kept as separate fields. The local list holds DPU9LogSC items despite its
        /// name, and an empty table gives null.
        /// </summary>
        public static List<DPU9LogSC> FillDPU9Data(DataTable mDataTable)
        {
            List<DPU9LogSC> lBuyerDetailsLogSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            lBuyerDetailsLogSC = mDataTable.Rows.Cast<DataRow>()
                                .Select(dr => new DPU9LogSC()
                                {
                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                    NSEQUENCENO = BLLConverter.GetDouble(dr, "NSEQUENCENO"),
                                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                    CSELLERPAN = BLLConverter.GetString(dr, "CSELLERPAN"),
                                    CBUYERBOID = BLLConverter.GetString(dr, "CBUYERBOID"),
                                    CBUYERPAN = BLLConverter.GetString(dr, "CBUYERPAN"),
                                    CACTIVEDELINKED = BLLConverter.GetString(dr, "CACTIVEDELINKED"),
                                    DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE"),
                                    DLINKACTIVATEDDATE = BLLConverter.GetDateTime(dr, "DLINKACTIVATEDDATE"),
                                    DOTPDATETIME = BLLConverter.GetDateTime(dr, "DOTPDATETIME"),
                                    CUSERID = BLLConverter.GetString(dr, "CUSERID"),
                                    CSELLERPANEXEMPTIONFLAG = BLLConverter.GetString(dr, "CSELLERPANEXEMPTIONFLAG"),
                                    CBUYERPANEXEMPTIONFLAG = BLLConverter.GetString(dr, "CBUYERPANEXEMPTIONFLAG"),
                                    CTRANSACTIONSOURCE = BLLConverter.GetString(dr, "CTRANSACTIONSOURCE"),
                                    NBATCHNO = BLLConverter.GetDouble(dr, "NBATCHNO"),
                                }).ToList<DPU9LogSC>();

            return lBuyerDetailsLogSC;
        }
    }
}
