/*
 * Reads and saves a firm's financial years through FinancialYearDAL. GetFinancialYear lets the DAL
 * open a reader and call back into FillFinancialYear, then serializes the resulting list inside a
 * ListContainer into a ServiceResponse. SaveFinancialYear hands the year record, firm number and
 * action code to the DAL and returns its reply string unchanged.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class FinancialYearBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public FinancialYearBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gets all financial years
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetFinancialYear(int vFirmNumber)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            DAL.Admin.FinancialYearDAL mFinancialYearDAL = null;

            mFinancialYearDAL = new DAL.Admin.FinancialYearDAL(CurrUserObj);
            mListContainer = new BelmeRa.Model.ListContainer();

            // Each time the DAL invokes the callback it adds one entry to the container: the
            // mapped list, or null when the set has no rows.
            mFinancialYearDAL.GetFinancialYear(vFirmNumber, (vReader) =>
            {
                mListContainer.Add(FillFinancialYear(vReader));
            });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// To save the FinancialYear
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vCompFinYear"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveFinancialYear(int vFirmNumber, BelmeRa.Model.Admin.CompanyFinancialYearSC vCompFinYear, string vUact)
        {
            string response = string.Empty;
            DAL.Admin.FinancialYearDAL mFinancialYearDAL = null;
            mFinancialYearDAL = new DAL.Admin.FinancialYearDAL(CurrUserObj);
            // The DAL takes the record before the firm number, the reverse of this method's own
            // parameter order.
            response = mFinancialYearDAL.SaveFinancialYear(vCompFinYear, vFirmNumber, vUact);
            return response;
        }
        private static List<BelmeRa.Model.Admin.CompanyFinancialYearSC> FillFinancialYear(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.CompanyFinancialYearSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;
            // One CompanyFinancialYearSC per row; the firm number is read as Int32, and the dates
            // come from the columns DstartDate and Denddate, whose casing differs from the
            // property names.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.CompanyFinancialYearSC()
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CFINANCIALYEAR = dr.GetString("CFINANCIALYEAR"),
                DSTARTDATE = dr.GetDateTime("DstartDate"),
                DENDDATE = dr.GetDateTime("Denddate")
            }).ToList();
            return response;
        }
    }
}
