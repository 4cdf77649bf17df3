/*
 * Loads data for printing DIS books for the current user. PrintAutoDISClientDetails gets a
 * DataTable from AutoManualDisBookPrintDAL and calls DALException.SendMessage with a no-data text
 * when the table is null or has no rows. It then turns the rows into PrintAutoDISClientDetailsSC
 * objects and serializes them in a ListContainer. Unlike the reader-based classes, it works on an
 * in-memory table and converts values with BLLConverter.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using System.Data;
using BelmeRa.Model.Authentication;
using System.Linq;

namespace BLL.Masters
{
    public sealed class AutoManualDisBookPrintBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for userobject
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public AutoManualDisBookPrintBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor
        public ServiceResponse PrintAutoDISClientDetails(BelmeRa.Model.Masters.PrintAutoDISClientParamSC mPrintAutoDISClientParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            List<PrintAutoDISClientDetailsSC> mPrintAutoDISClientDetailsSC = null;
            DataTable dt = null;
            BelmeRa.DAL.Masters.AutoManualDisBookPrintDAL lAutoManualDisBookPrintDAL = new BelmeRa.DAL.Masters.AutoManualDisBookPrintDAL(CurrUserObj);
            dt = lAutoManualDisBookPrintDAL.PrintAutoDISClientDetails(mPrintAutoDISClientParamSC);

            // A null table or one with zero rows triggers SendMessage with the no-data text before
            // any mapping takes place.
            if (dt == null || dt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found ");
            mPrintAutoDISClientDetailsSC = fillList(dt);

            lListContainer.Add(mPrintAutoDISClientDetailsSC);
            mServiceResponse = BLLCompressor.Serialize(ref lListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Returns null for a table with no rows; otherwise it returns one print record per row.
        /// </summary>
        private List<PrintAutoDISClientDetailsSC> fillList(DataTable mDataTable)
        {
            List<PrintAutoDISClientDetailsSC> mPrintAutoDISClientDetailsSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            if (mDataTable.Rows.Count > 0)
            {
                // The end slip number is derived from the start number and the count. For example,
                // with nstartchequeno 101 and NTOTALCHEQUES 25, NENDSLIPNO is 25 + 101 - 1 = 125.
                // A blank or whitespace CSLIPNO becomes "0000", and CEMAIL reads the Cemailaddress
                // column.
                mPrintAutoDISClientDetailsSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new PrintAutoDISClientDetailsSC()
                {   
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    DISSUEDON = BLLConverter.GetDateTime(dr, "DISSUEDON"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    cclientaddress1 = BLLConverter.GetString(dr, "cclientaddress1"),
                    cclientaddress2 = BLLConverter.GetString(dr, "cclientaddress2"),
                    cclientaddress3 = BLLConverter.GetString(dr, "cclientaddress3"),
                    cclientcity = BLLConverter.GetString(dr, "cclientcity"),
                    cclientpincode = BLLConverter.GetString(dr, "cclientpincode"),
                    cclientstate = BLLConverter.GetString(dr, "cclientstate"),
                    cclientcountry = BLLConverter.GetString(dr, "cclientcountry"),
                    CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                    cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                    cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode"),
                    NBOOKNUMBER = BLLConverter.GetDouble(dr, "NBOOKNUMBER"),
                    NENDSLIPNO = BLLConverter.GetDouble(dr, "NTOTALCHEQUES") + BLLConverter.GetDouble(dr, "nstartchequeno") - 1,
                    NSTARTSLIPNO = BLLConverter.GetDouble(dr, "nstartchequeno"),
                    cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                    cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                    CSLIPNO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CSLIPNO")) ? BLLConverter.GetString(dr, "CSLIPNO") : "0000",
                    CEMAIL = BLLConverter.GetString(dr, "Cemailaddress"),

                }).ToList();
            }

            return mPrintAutoDISClientDetailsSC;
        }
    }
}
